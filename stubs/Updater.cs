// Stand-in for the RedCell.Diagnostics.Update updater, which can't be had here: a plain stand-in
// that says a check was started and that there is no update source; it downloads and changes nothing.
using System;
using System.Reflection;

namespace RedCell.Diagnostics.Update
{
    public class Updater
    {
        public void StartCheck()
        {
            var program = (Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly()).GetName();
            Console.WriteLine($"Update check started for {program.Name} {program.Version}: there is no update source here.");
        }
    }
}
