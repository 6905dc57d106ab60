using Xunit;

// The program keeps its state in statics (Constants paths, the registry), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
