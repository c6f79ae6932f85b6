using Xunit;

// The engine stand-in and the game's singletons are process-wide, as in the player.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
