// Stand-in for Unity's UnityEngine, not Unity itself: WWW and WWWForm as real HTTP requests through .NET's HttpClient,
// which honours the http_proxy setting.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine {
	public class WWWForm {
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) {
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}

	public class WWW {
		readonly Task request;
		byte[] bytes = new byte[0];

		public WWW(string url) : this(url, null) {
		}

		/// <summary>A GET, or a form POST when form is given.</summary>
		public WWW(string url, WWWForm form) {
			request = Send(url, form);
		}

		/// <summary>null on success.</summary>
		public string error { get; private set; }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { return Texture2D.FromPng(bytes); } }

		internal void Wait() {
			request.Wait();
		}

		async Task Send(string url, WWWForm form) {
			try {
				using (HttpClient client = new HttpClient()) {
					HttpResponseMessage response = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
					bytes = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}
}
