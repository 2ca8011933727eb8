// The start: dotnet run --project example -- [--seed N] [--prefs FILE], then commands on standard input.
using System;

int? seed = null;
string prefs = null;
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--seed")
    {
        seed = int.Parse(args[i + 1]);
    }
    else if (args[i] == "--prefs")
    {
        prefs = args[i + 1];
    }
}
Game.Boot(seed, prefs);
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    if (!Game.Execute(line, Console.Out))
    {
        break;
    }
}
