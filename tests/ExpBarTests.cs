/*
 * Checks the exp bar two ways, each against a freshly built player. One bar is built from its
 * scheme with named widgets, the other directly with handed-in widgets. Both are checked after
 * Open, after gains and after Close, and the second also after reopening.
 */
using ElleLia.Core.UI.Logic;
using ElleLia.VF.Leveling.Experience.Presentation;
using TMPro;
using UnityEngine.UI;
using Xunit;

namespace ElleLia.VF.Leveling.Experience.Tests
{
    public class ExpBarTests
    {
        [Fact]
        public void BarFromItsSchemeFollowsExperienceAndLevelUntilDisposed()
        {
            var (slider, xpText, levelText, widgets) =
                (new Slider(), new TextMeshProUGUI(), new TextMeshProUGUI(), new PanelElement());
            widgets.References.Add("Slider", slider);
            widgets.References.Add("XP Text", xpText);
            widgets.References.Add("Level Text", levelText);
            var player = Build.Player();
            var data = Build.Panel(player, widgets);
            var panel = new ExpBarUIControllerSchemeSO().CreatePanelController(ref data);

            panel.Open();
            // On Open the bar already shows the current state: 0 points at level 1.
            Assert.Equal((0f, "0 / 100", "1"), (slider.value, xpText.text, levelText.text));

            player.Experience().AddExperience(20);
            // 20 scaled by 1.5 gives 30; the slider shows 30 out of 100 as 0.3.
            Assert.Equal((0.3f, "30 / 100", "1"), (slider.value, xpText.text, levelText.text));

            player.Experience().AddExperience(20);
            // 30 + 30 = 60 passes the 50 needed for level 2, leaving 10, shown as 0.1.
            Assert.Equal((0.1f, "10 / 100", "2"), (slider.value, xpText.text, levelText.text));

            levelText.text = "";
            // OnLocaleChanged rewrites the level text; blanking it first shows that the rewrite
            // happened.
            panel.OnLocaleChanged();
            Assert.Equal("2", levelText.text);

            panel.Close();
            player.Experience().AddExperience(60);
            // After Close, a gain of 60 no longer reaches any widget.
            Assert.Equal((0.1f, "10 / 100", "2"), (slider.value, xpText.text, levelText.text));
        }

        [Fact]
        public void BarWithHandedInWidgetsFollowsExperienceWhileOpen()
        {
            var (points, max, slider) = (new TMP_Text(), new TMP_Text(), new Slider());
            var player = Build.Player(p_maximumLevel: 3);
            var data = Build.Panel(player, new PanelElement());
            var panel = new ExpBarUIController(ref data, points, max, slider);

            panel.Open();
            Assert.Equal(("0", "100", 0f), (points.text, max.text, slider.value));

            player.Experience().AddExperience(20);
            Assert.Equal(("30", "100", 0.3f), (points.text, max.text, slider.value));

            panel.Close();
            player.Experience().AddExperience(20);
            // The gain while closed took the player to level 2 with 10, but the widgets keep 30
            // until the bar is reopened.
            Assert.Equal(("30", "100", 0.3f), (points.text, max.text, slider.value));

            panel.Open();
            Assert.Equal(("10", "100", 0.1f), (points.text, max.text, slider.value));

            player.Experience().AddExperience(80);
            // 10 + 80 × 1.5 = 130 passes the 100 needed at level 2 and reaches the maximum level
            // 3, where the bar shows 0.
            Assert.Equal(("0", "100", 0f), (points.text, max.text, slider.value));
        }
    }
}
