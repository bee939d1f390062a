using Xunit;

// The tests share the database stand-in, the device stand-ins and their terminals: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
