using Xunit;

// log4net's configuration and the registry are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
