// Stand-in for the Unity engine's web requests (UnityEngine.Networking): no network here, so every request fails as on an offline device.
namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public static class DownloadHandlerAudioClip
    {
        public static AudioClip GetContent(UnityWebRequest www) => null;
    }

    public class UnityWebRequest
    {
        public string url { get; }
        public string error { get; private set; }
        public UnityWebRequest(string url) => this.url = url;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            EngineHost.Later.Add((Time.frameCount, () =>
            {
                error = "Cannot connect to destination host: " + url;
                op.isDone = true;
            }));
            return op;
        }
    }

    public static class UnityWebRequestMultimedia
    {
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType) => new UnityWebRequest(uri);
    }
}
