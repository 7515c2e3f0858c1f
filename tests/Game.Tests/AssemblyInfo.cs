// The engine stand-in keeps static state (objects, keys, scenes): tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
