// The program's start: it does the host's part. It registers the scene builders, signs in
// (scene 0), loads the scene named on the command line and runs it from typed commands.
using System;
using UnityEngine;

static class Program
{
    static void Main(string[] args)
    {
        Scenes.Register();
        if (args.Length > 1)
        {
            SignIn.retailer = args[1];
        }
        Runner.Start(args.Length > 0 ? args[0] : "thousand");
        Runner.Run(Console.In);
    }
}
