using Xunit;

// The database classes keep their connection strings in static properties: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
