/*
 * Checks that a localizable label and button, each given a phrase id and a BaseText equal to its
 * DefaultValue, still show that text after ResetText instead of an emptied Text.
 */
using ForexTesterSoftware.Lib.LocalizableControls;
using Xunit;

namespace Tests.Lib
{
    public class LocalizableControlsTests
    {
        /// <summary>
        /// The shortcut panels and the orders table call ResetText on a language change.
        /// </summary>
        [Fact]
        public void ResetText_shows_the_phrase_again_instead_of_clearing_the_text()
        {
            using (var label = new LocalizableLabel { BaseText = "Lot:", DefaultValue = "Lot:", LocalizeID = 141 })
            using (var button = new LocalizableButton { BaseText = "Close orders", DefaultValue = "Close orders", LocalizeID = 74 })
            {
                label.ResetText();
                button.ResetText();

                // Both expected texts equal BaseText, so any reset that leaves Text empty fails
                // here.
                Assert.Equal("Lot:", label.Text);
                Assert.Equal("Close orders", button.Text);
            }
        }
    }
}
