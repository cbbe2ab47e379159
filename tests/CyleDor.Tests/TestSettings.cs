using Xunit;

// The tests share the program's statics (MainForm.user) and the stand-in's accounts: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
