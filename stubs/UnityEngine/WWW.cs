// Stands in for the Unity engine's WWW: a real HTTP GET through .NET's HttpClient, which honours
// the http_proxy environment variable and HttpClient.DefaultProxy.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {
	public class WWW {
		readonly Task request;

		/// <summary>The response's body, once the request has succeeded.</summary>
		public string data { get; private set; }
		/// <summary>Why the request failed: a failed connection or a status other than success. Null otherwise.</summary>
		public string error { get; private set; }
		internal bool isDone { get { return request.IsCompleted; } }

		/// <summary>Starts the request; a coroutine that yields this WWW waits until it has ended.</summary>
		public WWW(string url) {
			request = Get(url);
		}

		async Task Get(string url) {
			try {
				// A client of its own, so that it takes the proxy in force when the request starts.
				using (HttpClient client = new HttpClient())
				using (HttpResponseMessage response = await client.GetAsync(url)) {
					if (response.IsSuccessStatusCode) data = await response.Content.ReadAsStringAsync();
					else error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}
}
