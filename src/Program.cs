/*
 * Runs a MainController on the arguments; its result becomes the exit code.
 */
using System;

namespace BriviLin
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            return new MainController(args).execute();
        }
    }
}
