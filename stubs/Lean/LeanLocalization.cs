// Stand-in for Lean Localization (Asset Store): phrases by name in the current language.
// The scene registers its phrases; in a run the host registers them with AddPhrase.
using System.Collections.Generic;
using UnityEngine;

namespace Lean.Localization
{
    public class LeanTranslation
    {
        public string Text;
    }

    public class LeanLocalization : MonoBehaviour
    {
        static readonly Dictionary<(string, string), string> phrases = new Dictionary<(string, string), string>();
        static LeanLocalization() { Engine.OnReset += () => { phrases.Clear(); CurrentLanguage = "Portuguese"; }; }
        public static string CurrentLanguage { get; set; } = "Portuguese";

        /// The host's call: the phrase's text in a language (the current one when none is named).
        public static void AddPhrase(string name, string text, string language = null) => phrases[(language ?? CurrentLanguage, name)] = text;

        /// The phrase in the current language, or null when there is none, as Lean gives it.
        public static LeanTranslation GetTranslation(string name) =>
            name != null && phrases.TryGetValue((CurrentLanguage, name), out var text) ? new LeanTranslation { Text = text } : null;
    }
}
namespace Lean { internal static class Namespace { } }
