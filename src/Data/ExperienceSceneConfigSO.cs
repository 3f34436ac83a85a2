/*
 * Scene-wide experience asset that only exposes two fixed statistic IDs; the exp bar reads current
 * points by the first.
 */
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.VF.Leveling.Experience.Data
{
    [CreateAssetMenu(
        menuName = "Configs/Leveling/Experience/Experience Scene Config")]
    public class ExperienceSceneConfigSO : ScriptableObject
    {
        public const uint EXP_POINTS_STAT_ID = 196612;
        public const uint MAX_EXP_STAT_ID = 196613;
    }
}
