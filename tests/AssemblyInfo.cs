using Xunit;

// Observers and Rendering.TextureManager are process-wide, so tests must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
