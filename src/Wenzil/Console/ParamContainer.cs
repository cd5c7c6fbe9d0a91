namespace Wenzil.Console
{
    /// <summary>
    /// A command's parameters as typed.
    /// </summary>
    public class ParamContainer
    {
        readonly string[] args;

        public ParamContainer(string[] args)
        {
            this.args = args;
        }

        public int GetAsInt(int index)
        {
            return int.Parse(args[index]);
        }
    }
}
