using Xunit;

// The program keeps its state in statics (Class11), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
