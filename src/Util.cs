/*
 * Shortcut to the App singleton's Model.
 */
using Garlalor.Utils;

public static class Util
{
    public static AppModel Model => Singleton<App>.Instance.Model;
}
