using System;
using System.Collections.Generic;
using System.Linq;

namespace Wenzil.Console
{
    /// <summary>
    /// The console's commands, every AuthCommandDef of the game, registered when the game starts.
    /// A typed line runs its command: its first word names it, the rest are its parameters.
    /// </summary>
    public static class ConsoleCommands
    {
        static readonly Dictionary<string, AuthCommandDef> commands = typeof(AuthCommandDef).Assembly.GetTypes()
            .Where(t => t.IsSubclassOf(typeof(AuthCommandDef)) && !t.IsAbstract)
            .Select(t => (AuthCommandDef)Activator.CreateInstance(t))
            .ToDictionary(c => c.name);

        public static string Execute(string line)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            AuthCommandDef command;
            if (words.Length == 0 || !commands.TryGetValue(words[0], out command))
            {
                return "unknown command: " + line;
            }
            return command.Execute(words.Skip(1).ToArray());
        }
    }
}
