/*
 * Zenject installer asset that binds IExperienceSceneManager to a single ExperienceSceneManager,
 * which is created as soon as the container starts. The assigned scene config is passed as an
 * extra constructor argument, and Zenject resolves the scene container argument from its other
 * bindings.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Leveling.Experience.Data;
using UnityEngine;
using Zenject;

namespace ElleLia.VF.Leveling.Experience.Logic
{
    [CreateAssetMenu(
        menuName = "Installers/Leveling/Experience/Experience Scene Installer")]
    public class
        ExperienceSceneInstallerSO : ScriptableObjectInstaller
    {
        [SerializeField] private ExperienceSceneConfigSO _config;
        
        public override void InstallBindings()
        {
            Container.Bind<IExperienceSceneManager>()
                .To<ExperienceSceneManager>()
                .AsSingle().WithArguments(_config)
                .NonLazy();
        }
    }
}
