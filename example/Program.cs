// The host's part: `dotnet run --project example` reads commands, one a line, and prints the screen after each.
using System;

public static class Program
{
    public static void Main()
    {
        Host host = new Host();
        host.Frames(30);
        Console.Write(host.Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "") continue;
            Console.WriteLine("> " + line);
            try { host.Run(line); }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine(e.Message); continue; }
            Console.Write(host.Screen());
        }
    }
}
