// The program's components share process-wide state (settings file, singletons, the media engine's
// decoders): its tests run one after another, as the program itself runs.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
