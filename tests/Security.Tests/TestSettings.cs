using Xunit;

// The tests open WinForms windows and message boxes and share the registry, so they run one at a time,
// all on one thread: Mono hands every posted callback to the thread that made the first control.
[assembly: CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = 1)]
