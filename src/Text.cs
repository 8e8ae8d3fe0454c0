/*
 * Holds all on-screen text in a key-to-string table built once on first use. GetText looks up that
 * table for every label, button and generated name.
 */
using System.Collections.Generic;

namespace Startron
{
    /// <summary>
    /// Text class.
    /// </summary>
    class Text
    {
        private static readonly Dictionary<string, string> TEXT;

        /// <summary>
        /// Languaage Configuration.
        /// </summary>
        static Text()
        {
            // Add throws on a repeated key, which here would make the static constructor fail and
            // every later GetText call throw.
            TEXT = new Dictionary<string, string>();

            TEXT.Add("title", "Startron");

            TEXT.Add("generate", "Generate cosmos");
            TEXT.Add("play", "Play");
            TEXT.Add("credits", "Alex Sample © 2020");

            TEXT.Add("invalid", "Invalid");
            TEXT.Add("rocks", "Rocks");
            TEXT.Add("material", "Debris");
            TEXT.Add("minor", "Minor");
            TEXT.Add("nameStation", "Station");
            TEXT.Add("namePlatform", "Platform");
            TEXT.Add("nameOutpost", "Outpost");
            TEXT.Add("nameBase", "Base");
            TEXT.Add("nameArray", "Array");
            TEXT.Add("nameConstruct", "Construct");

            TEXT.Add("interstellar", "INTERSTELLAR");
            TEXT.Add("stellar", "STELLAR");
            TEXT.Add("local", "LOCAL");
            TEXT.Add("system", "system");

            TEXT.Add("pan", "Pan with ↑←↓→");
            TEXT.Add("zoomIn", "Zoom in");
            TEXT.Add("zoomOut", "Zoom out");
            TEXT.Add("music", "Toggle music");
            TEXT.Add("quit", "Quit");
        }

        /// <summary>
        /// Gets text.
        /// <param name="key">text key</param>
        /// </summary>
        public static string GetText(string key)
        {
            // A missing key does not throw; it returns the key wrapped in INVALID(...), e.g.
            // GetText("foo") gives "INVALID(foo)", so the gap shows on screen.
            if (TEXT.TryGetValue(key, out string value))
            {
                return value;
            }
            else
            {
                return "INVALID(" + key + ")";
            }
        }
    }
}
