// Checks each job of NoMoteHL, started as the game and HugsLib start it: dotnet run tests/NoMoteHLTests.cs
#:project ../src/NoMote.csproj
using NoMote;
using Verse;

int passed = 0, failed = 0;
// Each Load reassigns these, so checks always see the defs of the latest load.
ThingDef speech, heart, bare, other;

// Times are time, time+1 and time+2, so Def("mote_Heart", 4) gives 4/5/6, and 0/0/0 in a check
// means the times were zeroed.
ThingDef Def(string name, float time)
{
    var def = new ThingDef { defName = name };
    def.graphicData.texPath = name;
    (def.mote.fadeInTime, def.mote.solidTime, def.mote.fadeOutTime) = (time, time + 1, time + 2);
    DefDatabase<ThingDef>.AllDefs.Add(def);
    return def;
}

// The file must be written before NoMoteHL is built, because ModSettingsPack reads it in a field
// initializer. Clearing AllDefs keeps defs from earlier loads out.
NoMoteHL Load(string saved)
{
    File.WriteAllText("ModSettings.txt", saved);
    DefDatabase<ThingDef>.AllDefs.Clear();
    (speech, heart, bare, other) = (Def("Mote_Speech", 1), Def("mote_Heart", 4), Def("Mote_", 7), Def("Gun", 10));
    var mod = new NoMoteHL();
    mod.DefsLoaded();
    return mod;
}

string Times(params ThingDef[] defs) => string.Join(" ", defs.Select(d => $"{d.mote.fadeInTime}/{d.mote.solidTime}/{d.mote.fadeOutTime}"));

void Check(string job, string got, string want)
{
    if (got == want) passed++;
    else { failed++; Console.WriteLine($"{job}: got {got}, want {want}"); }
}

// Only mote_Heart is expected zeroed, while Mote_ and Gun keep their times despite their False
// entries.
var mod = Load("mote_Heart=False\nMote_=False\nGun=False");
Check("saved settings at load", Times(speech, heart, bare, other), "1/2/3 0/0/0 7/8/9 10/11/12");

// Mote_Speech has no saved entry, so its handle starts at the default true and is then set false.
// mote_Heart's saved "False" is converted to bool and then flipped to true.
mod.Settings.GetHandle("Mote_Speech", "", "", true).Value = false;
mod.Settings.GetHandle("mote_Heart", "", "", true).Value = true;
mod.SettingsChanged();
Check("settings changed", Times(speech, heart), "0/0/0 4/5/6");

Load("restart=True\nMote_Speech=False");
// After a load with restart=True, Mote_Speech is expected to lose its texPath while mote_Heart
// keeps its own.
Check("restart drops the graphic", $"{speech.graphicData.texPath}|{heart.graphicData.texPath}", "|mote_Heart");

// Deleting the file keeps one run's settings out of the next.
File.Delete("ModSettings.txt");
Console.WriteLine($"{passed} passed, {failed} failed");
return failed > 0 ? 1 : 0;
