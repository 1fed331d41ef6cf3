/*
 * Returns, through GetActorType, the actor type chosen for this object in the Unity inspector.
 */
using Polandball.Code.Model.Taxonomy;
using System;
using UnityEngine;

namespace Polandball.Code.View
{
    public class ActorTypeView : MonoBehaviour
    {
        [SerializeField]
        private GameTaxonomy.ACTOR_TYPE Type;

        public GameTaxonomy.ACTOR_TYPE GetActorType()
        {
            return Type;
        }
    }
}
