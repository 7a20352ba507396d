using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ForexTesterSoftware.Lib.Localizator
{
    /// <summary>
    /// The phrases of the user interface in the chosen language. A phrase is known by an int id;
    /// the program's phrase enums and the LocalizeID of the localizable controls share one id
    /// space. English (language id 0) is the phrases' own default texts. Every other language is
    /// one UTF-8 file <c>*.txt</c> in the folder <c>Languages</c> next to the executable:
    /// <code>
    /// # a comment
    /// language=Deutsch
    /// id=2
    /// 152=Sprache:
    /// 215=Manuelle Aktivierung
    /// </code>
    /// "language" names it (default: the file name), "id" is its stable number (above 0; the
    /// settings save it), every other line is <c>&lt;phraseId&gt;=&lt;text&gt;</c>, with <c>\n</c>
    /// for a line break. A file without a valid id, or with an id or name already taken, is skipped.
    /// </summary>
    public class Localizator
    {
        public const int EnglishId = 0;
        private const string EnglishName = "English";

        private static readonly Localizator instance =
            new Localizator(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages"));

        private readonly Dictionary<string, int> languageDictionary = new Dictionary<string, int>();
        private readonly Dictionary<int, Dictionary<int, string>> phrasesByLanguage = new Dictionary<int, Dictionary<int, string>>();
        private Dictionary<int, string> currentPhrases = new Dictionary<int, string>();

        /// <summary>
        /// Reads the language files of the given folder (a missing folder gives English only).
        /// </summary>
        public Localizator(string languagesFolder)
        {
            Load(languagesFolder);
        }

        public static Localizator Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Raised after every ChangeLanguage; a handler that throws is logged and the others still run.
        /// </summary>
        public event Action OnLanguageChanged;

        /// <summary>
        /// Language name to id: English first, then each language file by id.
        /// </summary>
        public Dictionary<string, int> LanguageDictionary
        {
            get { return languageDictionary; }
        }

        public int LanguageID { get; private set; }

        public string GetPhrase(Enum id, string defaultText)
        {
            return GetPhrase(Convert.ToInt32(id), defaultText);
        }

        /// <summary>
        /// The phrase in the current language; the default text for English, for id -1 and for a
        /// phrase the language does not have.
        /// </summary>
        public string GetPhrase(int id, string defaultText)
        {
            string text;
            return id != -1 && currentPhrases.TryGetValue(id, out text) ? text : defaultText;
        }

        /// <summary>
        /// Switches to the language; an unknown id switches to English.
        /// </summary>
        public void ChangeLanguage(int languageId)
        {
            Dictionary<int, string> phrases;
            if (!phrasesByLanguage.TryGetValue(languageId, out phrases))
            {
                languageId = EnglishId;
                phrases = new Dictionary<int, string>();
            }
            LanguageID = languageId;
            currentPhrases = phrases;

            OnLanguageChanged?.Invoke();
        }

        /// <summary>
        /// Replaces the known languages by English and the files of the folder, and switches to English.
        /// </summary>
        internal void Load(string languagesFolder)
        {
            languageDictionary.Clear();
            phrasesByLanguage.Clear();
            languageDictionary.Add(EnglishName, EnglishId);
            phrasesByLanguage.Add(EnglishId, new Dictionary<int, string>());
            LanguageID = EnglishId;
            currentPhrases = phrasesByLanguage[EnglishId];

            if (!Directory.Exists(languagesFolder))
                return;
            var languages = new List<KeyValuePair<int, string>>();
            foreach (string file in Directory.GetFiles(languagesFolder, "*.txt").OrderBy(f => f, StringComparer.Ordinal))
            {
                try
                {
                    ReadLanguageFile(file, languages);
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogException(ex, "Could not read the language file " + file);
                }
            }
            foreach (var language in languages.OrderBy(l => l.Key))
            {
                languageDictionary.Add(language.Value, language.Key);
            }
        }

        private void ReadLanguageFile(string file, List<KeyValuePair<int, string>> languages)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            int id = -1;
            var phrases = new Dictionary<int, string>();
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                int separator = line.IndexOf('=');
                if (line.TrimStart().StartsWith("#") || separator < 1)
                    continue;
                string key = line.Substring(0, separator).Trim();
                string value = line.Substring(separator + 1);
                int phraseId;
                if (key.Equals("language", StringComparison.OrdinalIgnoreCase))
                    name = value.Trim();
                else if (key.Equals("id", StringComparison.OrdinalIgnoreCase))
                    int.TryParse(value.Trim(), out id);
                else if (int.TryParse(key, out phraseId))
                    phrases[phraseId] = value.Replace("\\n", "\n");
            }

            if (id <= EnglishId || phrasesByLanguage.ContainsKey(id) || languageDictionary.ContainsKey(name)
                || languages.Any(l => l.Value == name))
            {
                Logger.Instance.Log("Language file skipped (no id above 0, or its id or name is taken): " + file, LogMessageType.Warning);
                return;
            }
            phrasesByLanguage.Add(id, phrases);
            languages.Add(new KeyValuePair<int, string>(id, name));
        }
    }
}
