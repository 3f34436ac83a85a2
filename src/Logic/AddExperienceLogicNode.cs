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
            
            // If the player has no experience manager, the node publishes its process and returns
            // without adding anything.
            if (expObjectManager == null)
            {
                PublishOnProcess();
                return;
            }
            
            expObjectManager.AddExperience(_experienceToAdd);
        }
        
        /// <summary>
        /// Returns null for the save register guid.
        /// </summary>
        protected override string SaveRegisterGuid() => null;
    }
}
