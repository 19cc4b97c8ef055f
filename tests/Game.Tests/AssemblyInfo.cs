using Xunit;

// The engine stand-in keeps one world: tests that touch it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
