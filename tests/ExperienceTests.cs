/*
 * Drives the experience code through the Build player. It covers level and exp after scaled gains
 * that roll over, and update counting with zero gains and a capped player. It also runs the quest
 * node on players with and without experience, and the scene installer on a DiContainer holding
 * only the scene.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Leveling.Experience.Data;
using ElleLia.VF.Leveling.Experience.Logic;
using UnityEngine;
using Xunit;
using Zenject;

namespace ElleLia.VF.Leveling.Experience.Tests
{
    public class ExperienceTests
    {
        [Fact]
        public void InstalledPlayerStartsAtLevelOneAndRollsGainsIntoLevels()
        {
            var player = Build.Player();
            Assert.Equal((1u, 0f), (player.Level(), player.Exp()));

            player.Experience().AddExperience(20);
            // 20 × 1.5 = 30, under the 50 needed for level 2.
            Assert.Equal((1u, 30f), (player.Level(), player.Exp()));

            player.Experience().AddExperience(20);
            // 60 rolls over 50 into level 2 with 10 left, and the next level needs 100.
            Assert.Equal((2u, 10f, 100u), (player.Level(), player.Exp(), player.Experience().GetRequiredExperience()));

            player.Experience().AddExperience(140);
            // 140 × 1.5 = 210 brings the total to 220, which the test expects to settle at level 4
            // with 20.
            Assert.Equal((4u, 20f), (player.Level(), player.Exp()));
        }

        [Fact]
        public void AddExperienceScalesOnlyTheGainAndIgnoresZeroAndTheMaximumLevel()
        {
            var player = Build.Player();
            var updates = 0;
            player.Experience().OnExperienceUpdate += () => updates++;

            player.Experience().AddExperience(27);
            player.Experience().AddExperience(1);
            // 27 and 1 scale to 40.5 and 1.5, which sum to 42, still below 50; each gain raised
            // one update.
            Assert.Equal((1u, 42f, 2), (player.Level(), player.Exp(), updates));

            player.Experience().AddExperience(0);
            // A zero gain raises no update.
            Assert.Equal(2, updates);

            var topPlayer = Build.Player(p_maximumLevel: 1);
            topPlayer.Experience().AddExperience(10);
            // At the maximum level a gain leaves the statistic at 0.
            Assert.Equal(0f, topPlayer.Exp());
        }

        [Fact]
        public void QuestNodeAddsItsExperienceAndIsDone()
        {
            var node = new AddExperienceLogicNode().With("_experienceToAdd", 20u);
            var done = 0;
            node.OnProcess += () => done++;

            var player = Build.Player();
            node.Execute(player);
            Assert.Equal((30f, 1), (player.Exp(), done));

            // The same node still reports done on a player without an experience manager, without
            // throwing.
            node.Execute(Build.Player(p_withExperience: false));
            Assert.Equal(2, done);
        }

        [Fact]
        public void SceneInstallerBuildsTheManagerAtInstallTime()
        {
            var scene = new ElementContainer();
            var config = new ExperienceSceneConfigSO();
            var container = new DiContainer();
            container.BindInstance<ISceneContainer>(scene);

            new ExperienceSceneInstallerSO { Container = container }.With("_config", config).InstallBindings();

            var manager = scene.GetElement<IExperienceSceneManager>(true);
            Assert.Equal((config, scene), (manager.Config, manager.Container));
            // The installer both puts the manager in the scene container and leaves it resolvable
            // as that same object.
            Assert.Same(manager, container.Resolve<IExperienceSceneManager>());
        }
    }
}
