using Xunit;

// The engine and the managers are static: the tests that use them run one at a time, apart from the others.
[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection : ICollectionFixture<TestRun>
{
}
