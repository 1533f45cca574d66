/*
 * Component with no members; PlayerProgression keeps a list of it.
 */
using UnityEngine;

public class CharacterUpgrade : MonoBehaviour
{

}
