/*
 * Adds nothing to AddMonsterTrigger, so it spawns exactly like its base.
 */
using UnityEngine;
using UnityEngine.Events;

public class FreeAddMonsterTrigger : AddMonsterTrigger
{
}
