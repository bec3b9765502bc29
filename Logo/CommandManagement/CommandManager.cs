using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace Logo.CommandManagement
{
    /// <summary>
    /// Holds the commands of one view. Each command is found by its tag.
    /// </summary>
    public class CommandManager
    {
        private CommandList commands = new CommandList();

        public CommandList Commands
        {
            get { return commands; }
        }
    }

    /// <summary>
    /// Commands keyed by their tag, so Commands["OK"] finds the command added with the tag "OK".
    /// </summary>
    public class CommandList : KeyedCollection<string, Command>
    {
        protected override string GetKeyForItem(Command item)
        {
            return item.Tag;
        }
    }

    /// <summary>
    /// One action that any number of buttons and ribbon items run. The update handler, when one is
    /// given, is called whenever the application is idle so that it can set Enabled, which every
    /// bound instance follows.
    /// </summary>
    public class Command
    {
        public delegate void ExecuteHandler(Command cmd);
        public delegate void UpdateHandler(Command cmd);

        private string tag;
        private bool enabled = true;
        private ExecuteHandler execute_handler;
        private UpdateHandler update_handler;
        private CommandInstances command_instances;

        public string Tag
        {
            get { return tag; }
        }

        public CommandInstances CommandInstances
        {
            get { return command_instances; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled != value)
                {
                    enabled = value;
                    command_instances.ApplyEnabled(value);
                }
            }
        }

        public Command(string tag, ExecuteHandler execute_handler, UpdateHandler update_handler)
        {
            this.tag = tag;
            this.execute_handler = execute_handler;
            this.update_handler = update_handler;
            command_instances = new CommandInstances(this);
            if (update_handler != null)
            {
                Application.Idle += new EventHandler(OnIdle);
            }
        }

        public void Execute()
        {
            if (enabled && execute_handler != null)
            {
                execute_handler(this);
            }
        }

        private void OnIdle(object sender, EventArgs e)
        {
            update_handler(this);
        }
    }

    /// <summary>
    /// The buttons and ribbon items bound to one command: a click on any of them runs it.
    /// </summary>
    public class CommandInstances
    {
        private Command command;
        private List<object> instances = new List<object>();

        public CommandInstances(Command command)
        {
            this.command = command;
        }

        public void Add(object instance)
        {
            if (instance is Button)
            {
                ((Button)instance).Click += delegate { command.Execute(); };
            }
            else
            {
                ((BarButtonItem)instance).ItemClick += delegate { command.Execute(); };
            }
            instances.Add(instance);
        }

        internal void ApplyEnabled(bool enabled)
        {
            foreach (object instance in instances)
            {
                if (instance is Control)
                {
                    ((Control)instance).Enabled = enabled;
                }
                else
                {
                    ((BarItem)instance).Enabled = enabled;
                }
            }
        }
    }
}
