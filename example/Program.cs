/*
 * Loads the named settings file into the shared instance, optionally replaces its pattern, saves
 * it back and prints the values.
 */
using CopyPolice;

// Usage: FILE [PATTERN]
var s = Sett.getSettings = Sett.getSettings.Load(args[0]);
if (args.Length > 1)
{
    s.targetPattern = args[1];
}
s.Save(args[0]);
System.Console.WriteLine(string.Join(" ", s.sorceDir, s.locationDir, s.targetPattern, s.intervalValue,
                                     s.daysOldValue, s.liveTimeValue, s.log_limit));
