// Does the game's and HugsLib's part to start the mod: dotnet run example.cs -- defName:fadeIn:solid:fadeOut... name=value...
#:project src/NoMote.csproj
using System.Globalization;
using NoMote;
using Verse;

// Each argument with a colon becomes one def, for example "Mote_Speech:0.5:2:1". The first part
// sets both defName and texPath, and the next three parts are parsed with the invariant culture,
// so "0.5" reads the same in any locale. If an argument has fewer than three times, t[2] throws.
foreach (var p in args.Where(a => a.Contains(':')).Select(a => a.Split(':')))
{
    var def = new ThingDef { defName = p[0] };
    def.graphicData.texPath = p[0];
    var t = p.Skip(1).Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
    (def.mote.fadeInTime, def.mote.solidTime, def.mote.fadeOutTime) = (t[0], t[1], t[2]);
    DefDatabase<ThingDef>.AllDefs.Add(def);
}
// Every def from the arguments is already in DefDatabase when the mod is built and DefsLoaded
// runs.
var mod = new NoMoteHL();
mod.DefsLoaded();
var settings = args.Where(a => a.Contains('=')).Select(a => a.Split('=')).ToList();
foreach (var s in settings) mod.Settings.GetHandle(s[0], "", "", false).Value = bool.Parse(s[1]);
// ModSettings.txt is rewritten and SettingsChanged called only when at least one name=value
// argument was given.
if (settings.Any())
{
    mod.Settings.Save();
    mod.SettingsChanged();
}
foreach (var def in DefDatabase<ThingDef>.AllDefs)
    Console.WriteLine($"{def.defName}: texPath {def.graphicData.texPath}, times {def.mote.fadeInTime}/{def.mote.solidTime}/{def.mote.fadeOutTime}");
