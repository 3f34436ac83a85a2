// Does Unity's part (builds the player object and the scene, opens the exp bar), then
// runs the quest node once for each amount on the command line and prints the bar.
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Statistics.Data;
using ElleLia.Core.Statistics.Logic;
using ElleLia.Core.UI.Logic;
using ElleLia.VF.Leveling.Experience.Data;
using ElleLia.VF.Leveling.Experience.Logic;
using ElleLia.VF.Leveling.Experience.Presentation;
using ElleLia.VF.Leveling.Logic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

// Setup runs in a fixed order. The player object gets its components and is woken so that its
// container exists. The scene container and scene installer are then built around that container,
// and only then is the bar opened. Each argument then goes through a fresh quest node against the
// player container, and the printout reads the same three widgets the panel writes.
var player = new GameObject();
player.AddComponent<ObjectInstaller>();
var statistics = player.AddComponent<StatisticsObjectInstaller>().Statistics;
// Experience lives in a statistic that SetValue clamps to 0..100.
statistics.Add(ExperienceSceneConfigSO.EXP_POINTS_STAT_ID, new Statistic(0f, 100f));
// Statistic 1 holds the gain multiplier 1.5, which the config below points at through ElementID 1.
statistics.Add(1, new Statistic(1.5f));
player.AddComponent<LevelingObjectInstaller>().MaximumLevel = 5;
player.AddComponent<ExperienceObjectInstaller>().Config = new ExperienceObjectConfigSO()
    .With("_exhaustibleReference", new InspectorExhaustibleStatisticReference { ReferenceID = ExperienceSceneConfigSO.EXP_POINTS_STAT_ID })
    .With("_gainMultiplierStat", new StatisticDefinitionSO { ElementID = 1 })
    .With("_expFrom1To2", (ushort)50);
// Reaches ObjectInstaller's private Awake, which creates the container and installs in the order
// the installers were added, so every installer must be on the object before this call.
player.SendMessage("Awake");
var playerContainer = player.GetComponent<ObjectInstaller>().Container;

var scene = new ElementContainer();
scene.Project.Player = playerContainer;
var diContainer = new DiContainer();
// The scene manager built by the installer gets its container from this binding, as the scene
// installer test checks.
diContainer.BindInstance<ISceneContainer>(scene);
new ExperienceSceneInstallerSO { Container = diContainer }.With("_config", new ExperienceSceneConfigSO()).InstallBindings();

var slider = new Slider();
var xpText = new TextMeshProUGUI();
var levelText = new TextMeshProUGUI();
var hud = new PanelElement();
hud.References.Add("Slider", slider);
hud.References.Add("XP Text", xpText);
hud.References.Add("Level Text", levelText);
var baseData = new PanelControllerBaseData
{
    Panel = new GameObject(), PanelReferences = new PanelReferences { PanelElements = [new PanelElement(), hud] },
    SceneContainer = scene, SourceContainer = playerContainer
};
new ExpBarUIControllerSchemeSO().CreatePanelController(ref baseData).Open();

Console.WriteLine($"start: level {levelText.text}, XP {xpText.text}, slider {slider.value}");
foreach (var amount in args)
{
    // uint.Parse throws on a negative or non-numeric argument. With 20, the printout turns to XP
    // 30 / 100 at level 1, matching the bar test for a gain of 20.
    new AddExperienceLogicNode().With("_experienceToAdd", uint.Parse(amount)).Execute(playerContainer);
    Console.WriteLine($"+{amount}: level {levelText.text}, XP {xpText.text}, slider {slider.value}");
}
