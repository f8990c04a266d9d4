using Xunit;

// The tests share one Firebird server, a static connection string and a WinForms message loop: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
