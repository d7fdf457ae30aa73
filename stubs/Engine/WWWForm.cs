// Stand-in for UnityEngine.WWWForm: form fields that WWW posts URL-encoded.
using System;
using System.Text;

namespace UnityEngine
{
    public class WWWForm
    {
        private StringBuilder m_data = new StringBuilder();

        public void AddField(string fieldName, string value)
        {
            if (m_data.Length > 0)
            {
                m_data.Append('&');
            }
            // Spaces become %20 here; Unity's form encoding writes a plus.
            m_data.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
        }

        public byte[] data
        {
            get { return Encoding.UTF8.GetBytes(m_data.ToString()); }
        }
    }
}
