/*
 * Holds a named region's start and end transforms, alpha limits and depth for the Inspector, and
 * hands them out through getters along with a stand-alone alpha formula.
 */
using UnityEngine;
using System;

namespace Polandball.Code.View
{
    [Serializable]
    public class RegionTransforms
    {
        [SerializeField]
        string RegionName = null;

        [SerializeField]
        Transform StartRegion = null;

        [SerializeField]
        Transform EndRegion = null;

        [SerializeField]
        float SpriteAlphaMin = 0;
        [SerializeField]
        float SpriteAlphaMax = 0;

        [SerializeField]
        int Depth = 0;

        public Transform GetStartRegion()
        {
            return StartRegion;
        }

        public Transform GetEndRegion()
        {
            return EndRegion;
        }

        /// <summary>
        /// Maps currentZ linearly from 0.3 at zMin up to 1.0 at zMax; for example zMin 0, zMax 10
        /// and currentZ 5 give 0.3 + 0.5 * 0.7 = 0.65.
        /// </summary>
        public float GetSpriteAlpha(float zMin, float zMax, float currentZ)
        {
            return 0.3f + Mathf.Abs(currentZ - zMin) / Mathf.Abs(zMax - zMin) * 0.7f;
        }

        public int GetDepth()
        {
            return Depth;
        }
    }
}
