// Stand-in for UnityEngine.WWW: a download of a file path / file:// URL (read from disk at once)
// or of a loopback http(s) URL (fetched in the background; posted when a form is given). A
// coroutine that yields it resumes once isDone. assetBundle reads the download as a bundle.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        private static readonly HttpClient s_client = new HttpClient();

        private readonly string m_url;
        private readonly CancellationTokenSource m_cancel = new CancellationTokenSource();
        private byte[] m_bytes;
        private string m_error;
        private volatile bool m_isDone;
        private AssetBundle m_assetBundle;

        public WWW(string url) : this(url, (WWWForm)null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            m_url = url;
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == "http" || uri.Scheme == "https"))
            {
                if (!uri.IsLoopback)
                {
                    // Unlike the engine, a host that is not loopback is never contacted: the
                    // download is done at once with this error.
                    Finish(null, "Cannot resolve destination host: only loopback URLs are served by the stand-in");
                    return;
                }
                Task.Run(() => Fetch(uri, form));
                return;
            }
            string path = url.StartsWith("file://") ? (uri != null ? uri.LocalPath : url.Substring(7)) : url;
            if (File.Exists(path))
            {
                Finish(File.ReadAllBytes(path), null);
            }
            else
            {
                Finish(null, "Couldn't open file " + path);
            }
        }

        private async Task Fetch(Uri uri, WWWForm form)
        {
            try
            {
                HttpContent post = null;
                if (form != null)
                {
                    post = new ByteArrayContent(form.data);
                    // Always url-encoded; the engine takes the content type from the form's
                    // headers, which become multipart once a file is added.
                    post.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
                }
                using (HttpResponseMessage response = await (post == null ? s_client.GetAsync(uri, m_cancel.Token) : s_client.PostAsync(uri, post, m_cancel.Token)))
                {
                    byte[] body = await response.Content.ReadAsByteArrayAsync();
                    string error = response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
                    Finish(body, error);
                }
            }
            catch (Exception e)
            {
                Finish(null, e.Message);
            }
        }

        private void Finish(byte[] bytes, string error)
        {
            m_bytes = bytes ?? new byte[0];
            m_error = error;
            m_isDone = true;
        }

        public bool isDone
        {
            get { return m_isDone; }
        }

        // Null when the download succeeded.
        public string error
        {
            get { return m_isDone ? m_error : null; }
        }

        public byte[] bytes
        {
            get { return m_isDone ? m_bytes : new byte[0]; }
        }

        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }

        // The download as a bundle; null, with an error logged, when it is not one.
        public AssetBundle assetBundle
        {
            get
            {
                if ((object)m_assetBundle == null && m_isDone && m_error == null)
                {
                    m_assetBundle = AssetBundle.FromBytes(m_bytes);
                    if ((object)m_assetBundle == null)
                    {
                        Debug.LogError("The AssetBundle '" + m_url + "' can't be loaded because it is not a valid AssetBundle.");
                    }
                }
                return m_assetBundle;
            }
        }

        public void Dispose()
        {
            m_cancel.Cancel();
        }
    }
}
