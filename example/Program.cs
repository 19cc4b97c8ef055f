using System;

// The host: what Unity would do for one short session.
public static class Program
{
    public static int Main(string[] args)
    {
        Console.WriteLine("host: starting");
        return 0;
    }
}
