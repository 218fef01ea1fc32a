using Xunit;

// The program keeps its state in static classes (licence, user, databases) and opens WinForms
// windows: its tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
