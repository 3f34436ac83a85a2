/*
 * Builds the test fixtures. Player wakes a player object the way the example does and returns its
 * container, optionally without the experience installer. Panel wraps that container and a widget
 * element into panel base data with a fresh scene. The extension methods read the experience
 * manager, the level and the raw exp value back out of the container.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Statistics.Data;
using ElleLia.Core.Statistics.Logic;
using ElleLia.Core.UI.Logic;
using ElleLia.VF.Leveling.Experience.Data;
using ElleLia.VF.Leveling.Experience.Logic;
using ElleLia.VF.Leveling.Logic;
using UnityEngine;

namespace ElleLia.VF.Leveling.Experience.Tests
{
    /// <summary>
    /// Does Unity's part as the example does: a player object with exp statistic maximum 100,
    /// gain multiplier 1.5 and Delta 50, and a panel on it.
    /// </summary>
    internal static class Build
    {
        public static IObjectContainer Player(uint p_maximumLevel = 5, bool p_withExperience = true)
        {
            var player = new GameObject();
            player.AddComponent<ObjectInstaller>();
            var statistics = player.AddComponent<StatisticsObjectInstaller>().Statistics;
            // The exp statistic starts at 7 here, yet the tests read 0 once the player is built
            // with experience.
            statistics.Add(ExperienceSceneConfigSO.EXP_POINTS_STAT_ID, new Statistic(7f, 100f));
            statistics.Add(1, new Statistic(1.5f));
            player.AddComponent<LevelingObjectInstaller>().MaximumLevel = p_maximumLevel;
            // Without experience the player still has statistics and leveling, which the quest
            // node test uses to check that the node finishes regardless.
            if (p_withExperience)
                player.AddComponent<ExperienceObjectInstaller>().Config = new ExperienceObjectConfigSO()
                    .With("_exhaustibleReference", new InspectorExhaustibleStatisticReference
                        { ReferenceID = ExperienceSceneConfigSO.EXP_POINTS_STAT_ID })
                    .With("_gainMultiplierStat", new StatisticDefinitionSO { ElementID = 1 })
                    .With("_expFrom1To2", (ushort)50);
            player.SendMessage("Awake");
            return player.GetComponent<ObjectInstaller>().Container;
        }

        public static PanelControllerBaseData Panel(IObjectContainer p_player, PanelElement p_widgets)
        {
            // A fresh scene per call, whose project player is the same container that is passed as
            // the source container.
            var scene = new ElementContainer();
            scene.Project.Player = p_player;
            return new PanelControllerBaseData
            {
                Panel = new GameObject(), SceneContainer = scene, SourceContainer = p_player,
                PanelReferences = new PanelReferences { PanelElements = [new PanelElement(), p_widgets] }
            };
        }

        /// <summary>
        /// GetElement with true throws when the element is missing, so this helper fails on a
        /// player built without experience.
        /// </summary>
        public static IExperienceObjectManager Experience(this IObjectContainer p_player) =>
            p_player.GetElement<IExperienceObjectManager>(true);

        public static uint Level(this IObjectContainer p_player) =>
            p_player.GetElement<ILevelingObjectManager>(true).CurrentLevel;

        public static float Exp(this IObjectContainer p_player) => p_player.GetElement<IStatisticsObjectManager>(true)
            .GetExhaustibleStatistic(ExperienceSceneConfigSO.EXP_POINTS_STAT_ID, true).GetValue();
    }
}
