namespace Wenzil.Console
{
    /// <summary>
    /// A console command: its name, what it does, how to call it and how many parameters it needs.
    /// Called with fewer, it answers OnLackOfParams; else OnExecute with the parameters.
    /// </summary>
    public abstract class AuthCommandDef
    {
        public readonly string name;
        public readonly string description;
        public readonly string usage;
        public readonly int paramCount;

        protected AuthCommandDef(string name, string description, string usage, int paramCount)
        {
            this.name = name;
            this.description = description;
            this.usage = usage;
            this.paramCount = paramCount;
        }

        public string Execute(string[] args)
        {
            return (args.Length < paramCount) ? OnLackOfParams() : OnExecute(new ParamContainer(args));
        }

        protected virtual string OnLackOfParams()
        {
            return string.Format("{0}: {1} usage: {2}", name, description, usage);
        }

        protected abstract string OnExecute(ParamContainer param);
    }
}
