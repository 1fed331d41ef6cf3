/*
 * Declares a component class with no fields or methods.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GPGMenu : MonoBehaviour {



}
