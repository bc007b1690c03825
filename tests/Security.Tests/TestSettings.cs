using Xunit;

// The tests open WinForms windows and message boxes and share the registry, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
