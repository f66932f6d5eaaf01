/*
 * Lets the player switch off individual mote definitions through HugsLib settings. After defs
 * load, each ThingDef whose defName is longer than five characters and starts with "mote_" (any
 * case) has its three timings saved and gets a boolean setting that defaults to true. ChangeXML
 * runs then and after every settings change: it restores the saved timings for enabled motes and
 * zeroes them for disabled ones.
 */
using HugsLib;
using HugsLib.Settings;
using System.Collections.Generic;
using UnityEngine;
using Verse;

namespace NoMote
{
    public class NoMoteHL : ModBase 
    {
        /// <summary>
        /// Holds the original fade-in, solid and fade-out times, in that index order, so a
        /// re-enabled mote gets them back.
        /// </summary>
        private Dictionary<ThingDef, float[]> NoMoteRef = new Dictionary<ThingDef, float[]>();
        private Dictionary<ThingDef, SettingHandle<bool>> NoMoteList = new Dictionary<ThingDef, SettingHandle<bool>>();
        private SettingHandle<bool> NoMoteRestart;

        public override string ModIdentifier
        {
            get { return "NoMote"; }
        }

        public override void DefsLoaded()
        {
            NoMoteRestart = this.Settings.GetHandle<bool>("restart", "NoMote_restart_name".Translate(), "NoMote_restart_tip".Translate(), false);
            foreach (ThingDef mote in DefDatabase<ThingDef>.AllDefs)
            {
                // Requiring more than five characters keeps Substring(0, 5) in range and leaves a
                // name after the prefix.
                if(mote.defName.Length > 5)
                {
                    if (mote.defName.Substring(0, 5).ToLower() == "mote_")
                    {
                        NoMoteRef.Add(mote, new float[]{mote.mote.fadeInTime, mote.mote.solidTime, mote.mote.fadeOutTime});
                        // The full defName is the setting key, and the label translates the text
                        // after the prefix, so "Mote_Blood" uses "Blood".
                        NoMoteList.Add(mote, this.Settings.GetHandle<bool>(mote.defName, mote.defName.Substring(5).Translate(), "", true));
                    }
                }
            }
            ChangeXML();
            Verse.Log.Message("NoMote loaded : " + NoMoteList.Keys.Count + " values found");
            base.DefsLoaded();
        }

        public override void SettingsChanged()
        {
            ChangeXML();
            Verse.Log.Message("NoMote's settings updated");
            base.SettingsChanged();
        }

        public void ChangeXML()
        {
            foreach(KeyValuePair<ThingDef,SettingHandle<bool>> mote in NoMoteList)
            {
                if (mote.Value.Value)
                {
                    mote.Key.mote.fadeInTime = NoMoteRef[mote.Key][0];
                    mote.Key.mote.solidTime = NoMoteRef[mote.Key][1];
                    mote.Key.mote.fadeOutTime = NoMoteRef[mote.Key][2];
                }
                else
                {
                    mote.Key.mote.fadeInTime = 0f;
                    mote.Key.mote.solidTime = 0f;
                    mote.Key.mote.fadeOutTime = 0f;
                    // The fresh GraphicData is not undone when the mote is enabled again; only the
                    // three timings are restored.
                    if (NoMoteRestart.Value)
                    {
                        mote.Key.graphicData = new GraphicData();
                    }
                }
            }
        }
    }
}
