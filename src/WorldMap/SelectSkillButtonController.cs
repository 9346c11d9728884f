/*
 * Attached to a skill button, with empty Start and Update bodies.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

namespace WorldMap
{
    public class SelectSkillButtonController : MonoBehaviour
    {
        void Start()
        {
        }
        void Update()
        {

        }
    }
}
