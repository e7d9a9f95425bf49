// Does the host's part: Word loads the add-in and its ribbon calls RibbonCallbacks. This creates the
// real RibbonCallbacks and calls the callback named on the command line.
using System;
using Symenex.IQ.Extensions;

static class Program
{
  [STAThread]
  static void Main(string[] args)
  {
    RibbonCallbacks ribbon = new RibbonCallbacks();
    if (args[0] == "ResetHelpText") { ribbon.ResetHelpText(); }
    if (args[0] == "CreatePDF")
    {
      ribbon.Word(new Stubs.WordStandIn(args[1]));
      ribbon.CreatePDF(args.Length > 3, args.Length > 3 ? args[3] : null, args.Length > 2 && bool.Parse(args[2]));
    }
  }
}
