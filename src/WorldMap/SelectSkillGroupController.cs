/*
 * Adds no members, so all behaviour comes from GroupController.
 */
using UnityEngine;

namespace WorldMap
{
    public class SelectSkillGroupController : GroupController
    {
    }
}
