/*
 * Holds one object's experience settings as a Unity asset. It names the exhaustible statistic that
 * stores the points, a second statistic reference, the statistic that scales gains, the points
 * needed from level 1 to 2 and a modifier. Both ID properties build a new UlongID from the stored
 * reference ID on every read.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Statistics.Data;
using UnityEngine;

namespace ElleLia.VF.Leveling.Experience.Data
{
    [Serializable]
    [CreateAssetMenu(
        menuName = "Configs/Leveling/Experience/Experience Object Config")]
    public class ExperienceObjectConfigSO : ScriptableObject
    {
        [SerializeField]
        private InspectorExhaustibleStatisticReference _exhaustibleReference;
        [SerializeField]
        private InspectorStatisticReference _statisticReference;
        [SerializeField]
        private StatisticDefinitionSO _gainMultiplierStat;
        /// <summary>
        /// Min(1) keeps the first level-up threshold above zero in the Inspector.
        /// </summary>
        [SerializeField, Min(1)] private ushort _expFrom1To2;
        [SerializeField, Range(1.05f, 2f)] private float _modifier;
        
        public UlongID ExhaustibleStatisticID =>
            new(_exhaustibleReference.ReferenceID);

        public UlongID StatisticID => new(_statisticReference.ReferenceID);

        public StatisticDefinitionSO GainMultiplierStat => _gainMultiplierStat;

        public ushort Delta => _expFrom1To2;

        public float Modifier => _modifier;
    }
}
