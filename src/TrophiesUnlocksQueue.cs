/*
 * Holds unlocked trophy IDs that Engine queues and shows one per NextLevel call, ahead of
 * advancing levels; it adds no members to UnlocksQueue.
 */
using UnityEngine;

public class TrophiesUnlocksQueue : UnlocksQueue
{
}
