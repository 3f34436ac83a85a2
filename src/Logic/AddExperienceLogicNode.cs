using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Quests.Logic;
using UnityEngine;

namespace ElleLia.VF.Leveling.Experience.Logic
{
    public class AddExperienceLogicNode : LogicNode
    {
        [SerializeField] private uint _experienceToAdd;

        protected override void OnExecute(IObjectContainer p_playerContainer)
        {
            var expObjectManager = p_playerContainer.GetElement<IExperienceObjectManager>(false);
            
            // The node publishes its process either way; if the player has no experience manager,
            // it returns without adding anything.
            if (expObjectManager == null)
            {
                PublishOnProcess();
                return;
            }
            
            expObjectManager.AddExperience(_experienceToAdd);
            PublishOnProcess();
        }
        
        /// <summary>
        /// Returns null for the save register guid.
        /// </summary>
        protected override string SaveRegisterGuid() => null;
    }
}
