using Xunit;

// The stand-in engine and the game's singletons are global state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
