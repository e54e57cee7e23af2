using Xunit;

// the engine stand-in is global state: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]
