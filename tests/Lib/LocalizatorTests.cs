/*
 * Tests the phrase lookup, the language list read from *.txt files in a folder, and the
 * localizable controls that follow language changes of the shared Localizator.Instance. Each test
 * writes four language files into a fresh temporary folder. Dispose loads a folder that does not
 * exist into the shared instance before deleting the files, so the shared state ends with English
 * only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ForexTesterSoftware.Lib.LocalizableControls;
using ForexTesterSoftware.Lib.Localizator;
using Xunit;

namespace Tests.Lib
{
    public class LocalizatorTests : IDisposable
    {
        /// <summary>
        /// Passes phrase 152 as an enum value; the test expects GetPhrase to use its number as the
        /// key.
        /// </summary>
        private enum SamplePhrases
        {
            Language = 152
        }

        private readonly string folder = Path.Combine(Path.GetTempPath(), "lib-languages-" + Guid.NewGuid().ToString("N"));

        public LocalizatorTests()
        {
            Directory.CreateDirectory(folder);
            // Key 300 holds a backslash followed by n, which the test expects to come back from
            // GetPhrase as a real line break.
            File.WriteAllText(Path.Combine(folder, "de.txt"), "# German\nlanguage=Deutsch\nid=2\n152=Sprache:\n215=Manuelle Aktivierung\n300=Zeile 1\\nZeile 2\n");
            // No language key and CRLF line ends: the language is expected under the file name
            // Japanese, with id 1.
            File.WriteAllText(Path.Combine(folder, "Japanese.txt"), "id=1\r\n152=言語:\r\n");
            // Without an id line this file is expected to be left out of the list.
            File.WriteAllText(Path.Combine(folder, "broken.txt"), "language=No id\n152=x\n");
            // Reuses id 2 of de.txt; only Deutsch is expected for that id.
            File.WriteAllText(Path.Combine(folder, "same-id.txt"), "language=Other\nid=2\n");
        }

        public void Dispose()
        {
            Localizator.Instance.Load(Path.Combine(folder, "none"));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void The_languages_are_English_and_each_valid_language_file()
        {
            var languages = new Localizator(folder).LanguageDictionary;

            Assert.Equal(new Dictionary<string, int> { { "English", 0 }, { "Japanese", 1 }, { "Deutsch", 2 } }, languages);
            // Comparing Keys as a sequence also pins the order, which the dictionary equality
            // above does not check.
            Assert.Equal(new[] { "English", "Japanese", "Deutsch" }, languages.Keys);
            Assert.Equal(new[] { "English" }, new Localizator(Path.Combine(folder, "none")).LanguageDictionary.Keys);
        }

        [Fact]
        public void A_phrase_comes_from_the_language_file_and_falls_back_to_the_default_text()
        {
            var localizator = new Localizator(folder);
            Assert.Equal("Language:", localizator.GetPhrase(SamplePhrases.Language, "Language:"));

            localizator.ChangeLanguage(2);

            Assert.Equal(2, localizator.LanguageID);
            Assert.Equal("Sprache:", localizator.GetPhrase(SamplePhrases.Language, "Language:"));
            Assert.Equal("Zeile 1\nZeile 2", localizator.GetPhrase(300, "Line 1\nLine 2"));
            // 151 has no entry in de.txt, so the default text comes back; the id -1 that follows
            // is expected to skip the lookup.
            Assert.Equal("Missing", localizator.GetPhrase(151, "Missing"));
            Assert.Equal("Not localized", localizator.GetPhrase(-1, "Not localized"));

            // No file has id 7, so the language is expected to fall back to English, id 0.
            localizator.ChangeLanguage(7);

            Assert.Equal(0, localizator.LanguageID);
            Assert.Equal("Language:", localizator.GetPhrase(152, "Language:"));
        }

        /// <summary>
        /// BaseText equal to DefaultValue shows phrase LocalizeID; another BaseText set at run time
        /// shows as it is; "{0}" takes the phrase; LocalizeID -1 is never translated.
        /// </summary>
        [Fact]
        public void Localizable_controls_show_their_phrase_and_follow_a_language_change()
        {
            Localizator.Instance.Load(folder);
            using (var label = new LocalizableLabel { BaseText = "Language:", DefaultValue = "Language:", LocalizeID = 152 })
            using (var link = new LocalizableLinkLabel { BaseText = "Manual activation", DefaultValue = "Manual activation", LocalizeID = 215 })
            using (var form = new LocalizableForm { BaseText = "[{0}]", DefaultValue = "Language:", LocalizeID = 152 })
            using (var button = new LocalizableButton { BaseText = "Language:", DefaultValue = "Language:", LocalizeID = -1 })
            {
                Assert.Equal("Language:", label.Text);

                Localizator.Instance.ChangeLanguage(2);

                Assert.Equal("Sprache:", label.Text);
                Assert.Equal("Manuelle Aktivierung", link.Text);
                Assert.Equal("[Sprache:]", form.Text);
                Assert.Equal("Language:", button.Text);
                link.BaseText = "Automatic activation";
                Assert.Equal("Automatic activation", link.Text);
                link.BaseText = "Manual activation";
                Assert.Equal("Manuelle Aktivierung", link.Text);

                Localizator.Instance.ChangeLanguage(0);

                Assert.Equal("Language:", label.Text);
                // Once disposed, the label is expected to stop following language changes and keep
                // its English text.
                label.Dispose();
                Localizator.Instance.ChangeLanguage(2);
                Assert.Equal("Language:", label.Text);
            }
        }
    }
}
