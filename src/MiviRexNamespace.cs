namespace MiviRex.MonoSingletonTemplate
{
    // The namespace (and MiviRex above it) only has to exist for the usings in EditorPipleangle,
    // LatterView, LevelEditStage and PlayerInputModule.
    internal static class MiviRexNamespace
    {
    }
}
