/*
 * Loads Unity assets from asset bundles through AssetBundleManager, each public loader starting a
 * coroutine on a fixed bundle name and delivering the result through a callback. The Async
 * variants wrap those callbacks in a TaskCompletionSource so they can be awaited. InitAssetBundles
 * sets the bundle source URL, initializes the manager and publishes progress and finished events;
 * Setup must run before that finishes, because its subscription to InitAssetBundlesFinished sets
 * the flag LoadUIAtlas checks. Setup also stores the most recently set-up instance in the static
 * Instance.
 */
using System.Collections;
using System.Threading.Tasks;
using AssetBundles;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Debugger = UnityEngine.Debugger;
using Object = UnityEngine.Object;
using UnityEngine.U2D;

namespace TaldeTec
{
	public class ResourceService : ResourceServiceBase
	{
		/// <summary>
		/// Set only by the InitAssetBundlesFinished subscription made in Setup and not reset
		/// anywhere in this class.
		/// </summary>
		bool _isInitAssetBundlesFinished;
		public static ResourceService Instance { get; private set; }
		
		public override void Setup()
		{
			base.Setup();
			Instance = this;			
			OnEvent<InitAssetBundlesFinished>().Subscribe(_ => this._isInitAssetBundlesFinished = true);
		}

		#region 可视

		public void LoadObject<T>(string assetBundleName, string objectName, System.Action<T> callback) where T : Object
		{
			StartCoroutine(LoadAsset<T>(assetBundleName, objectName, r => {
				callback(r);
			}));
		}
		
		
		public void LoadObjectAndInstantiate<T>(string assetBundleName, string objectName,System.Action<T> callback) where T : Object
		{
			// The callback receives a clone made by Instantiate, not the loaded asset itself.
			StartCoroutine(LoadAsset<T>(assetBundleName, objectName, r => {
				callback(Instantiate(r));
			}));
		}

		public void LoadScene(string sceneName,System.Action finishCallback = null)
		{
			// The bundle name is derived from the scene name; see LoadLevel.
			StartCoroutine(LoadLevel(sceneName,finishCallback));
		}
		
		
		/// <summary>
		/// Loads from the "gui" bundle and instantiates the result. A throw from Instantiate is
		/// logged and the callback gets null; a throw from the callback is logged and swallowed.
		/// </summary>
		public void LoadGui(string guiName,System.Action<GameObject> callback)
		{
			StartCoroutine(LoadAsset<GameObject>("gui", guiName, r => {
				// called records that Instantiate succeeded, so a throw from the callback itself
				// does not lead to a second call with null.
				bool called = false;
				try
				{
					var instance = Instantiate(r);
					called = true;
					callback(instance);

				}
				catch
				{
					UnityEngine.Debug.LogErrorFormat("LoadGuiAsync报错：{0}", guiName);
					if (!called)
					{
						callback(null);
					}
				}
			}));
		}
		
		public void LoadPrefab(string guiName,System.Action<GameObject> callback)
		{
			// Same "gui" bundle as LoadGui, but the loaded asset is passed on as is, without
			// Instantiate.
			StartCoroutine(this.LoadAsset<GameObject>("gui", guiName, r => {
				callback(r);
			}));
		}
		
		public void LoadUIAtlas(string assetName,System.Action<SpriteAtlas> callback)
		{
			// Before InitAssetBundlesFinished has been raised, this does not load and the callback
			// gets null on a later frame.
			if (!this._isInitAssetBundlesFinished)
			{
				Debugger.LogError($"试图载入{assetName}图集，但AssetBundles 未初始化完成，无法载入资源！");
				StartCoroutine(InvokeNextFrame<SpriteAtlas>(callback, null));
				return;
			}
			Debugger.Log($"加载图集{assetName}");
			StartCoroutine(LoadAsset<SpriteAtlas>("uiatlas", assetName, r => {
				// A missing atlas is only logged and still passed on as null, so the callback runs
				// either way.
				if (r == null)
				{
					Debugger.Log($"找不到uiatlas, name = {assetName}");
				}
				callback(r);
			}));
		}
		
		public void LoadTexture2D(string spriteName, System.Action<Texture2D> callback)
		{
			StartCoroutine( LoadAsset<Texture2D>("uisprite", spriteName, r =>
			{
				callback(r);
			}));
		}

		public void LoadAssetSprites(string assetBundelName, string spriteName, System.Action<Sprite[]> callback)
		{
			// Goes through LoadAssets, so the callback gets the array from GetAssets rather than a
			// single asset.
			StartCoroutine( LoadAssets<Sprite>(assetBundelName, spriteName, r =>
			{
				callback(r);
			}));
		}

		public void LoadModel(string modelName,System.Action<GameObject> callback)
		{
			StartCoroutine(LoadAsset<GameObject>("models", modelName, r =>
			{
				// Models, like effects below, are instantiated before the callback, so the caller
				// owns a scene copy.
				callback(Instantiate(r));
			}));
		}

		public void LoadEffect(string effectName,System.Action<GameObject> callback)
		{
			StartCoroutine(LoadAsset<GameObject>("effect", effectName, r =>
			{
				callback(Instantiate(r));
			}));
		}

		public void LoadAudioClip(string audioName,System.Action<AudioClip> callback)
		{
			StartCoroutine(LoadAsset<AudioClip>("audios", audioName, r =>
			{callback(r);
			}));
		}

		public void LoadMaterial(string materialName, System.Action<Material> callback)
		{
			StartCoroutine(LoadAsset<Material>("material", materialName, r =>
			{
				callback(r);
			}));
		}

		public void LoadShader(string shaderName, System.Action<Shader> callback)
		{
			StartCoroutine(LoadAsset<Shader>("shader", shaderName, r =>
			{
				callback(r);
			}));
		}

		public void LoadMesh(string meshName, System.Action<Mesh> callback)
		{
			StartCoroutine(LoadAsset<Mesh>("mesh", meshName, r =>
			{
				callback(r);
			}));
		}

		public void LoadRenderer(string rendererName, System.Action<Renderer> callback)
		{
			StartCoroutine(LoadAsset<Renderer>("renderer", rendererName, r =>
			{
				callback(r);
			}));
		}

		public void LoadTxt(string url,System.Action<string> callback)
		{
			StartCoroutine(LoadAsset<Object>("txt", url, r =>
			{
				// The asset is requested as a plain Object and handed on through ToString(); for a
				// TextAsset that is its text.
				callback(r.ToString());
			}));
		}
		


		#endregion

		#region 异步方法

		public async Task<T> LoadObjectAsync<T>(string assetBundleName, string objectName) where T : Object
		{
			var tcs = new TaskCompletionSource<T>();
			// Routed through LoadObjectAndInstantiate, so the task result is an instantiated
			// clone.
			LoadObjectAndInstantiate<T>(assetBundleName, objectName, r => {

				tcs.SetResult(r);
			});
			// SetResult is reached only from the load callback, so if LoadAsset gets no request
			// the awaited task never completes; the same holds for the other Async methods.
			return await tcs.Task;
		}

		public async Task<GameObject> LoadGuiAsync(string guiName)
		{
			var tcs = new TaskCompletionSource<GameObject>();

			// If Instantiate throws inside LoadGui, this task completes with null.
			LoadGui(guiName, r => { tcs.SetResult(r); });

			return await tcs.Task;
		}
		
		public async Task<GameObject> LoadPrefabAsync(string guiName)
		{
			var tcs = new TaskCompletionSource<GameObject>();

			LoadPrefab(guiName, r => { tcs.SetResult(r); });

			return await tcs.Task;
		}
		
		
		public async Task<SpriteAtlas> LoadUIAtlasAsync(string spriteName)
		{
			var tcs = new TaskCompletionSource<SpriteAtlas>();
			// Before initialization has finished, this task completes with null one frame later.
			LoadUIAtlas(spriteName, r => {
				tcs.SetResult(r);
			});
			return await tcs.Task;
		}

		public async Task<Texture2D> LoadTexture2DAsync(string spriteName)
		{
			var tcs = new TaskCompletionSource<Texture2D>();
			LoadTexture2D(spriteName, r => {
				tcs.SetResult(r);
			});
			return await tcs.Task;
		}

		public async Task<Sprite[]> LoadAssetSpritesAsync(string assetBundelName, string spriteName)
		{
			var tcs = new TaskCompletionSource<Sprite[]>();
			LoadAssetSprites(assetBundelName,spriteName, r => {
				tcs.SetResult(r);
			});
			return await tcs.Task;
		}

		public async Task<GameObject> LoadModelAsync(string modelName)
		{
			var tcs = new TaskCompletionSource<GameObject>();
			
			LoadModel(modelName, r => { tcs.SetResult(r); });

			return await tcs.Task;
		}

		public async Task<GameObject> LoadEffectAsync(string effectName)
		{
			var tcs = new TaskCompletionSource<GameObject>();
			
			LoadEffect(effectName, r => { tcs.SetResult(r); });

			return await tcs.Task;
		}
		
		public async Task<AudioClip> LoadAudioClipAsync(string audioName)
		{
			var tcs = new TaskCompletionSource<AudioClip>();
			
			LoadAudioClip(audioName, r => { tcs.SetResult(r); });

			return await tcs.Task;
		}

		public async Task<Shader> LoadShaderAsync(string shaderName)
		{
			var tcs = new TaskCompletionSource<Shader>();
			
			LoadShader(shaderName, r => { tcs.SetResult(r); });

			return await tcs.Task;
		}

		public async Task<Material> LoadMaterialAsync(string materialName)
		{
			var tcs = new TaskCompletionSource<Material>();
			
			LoadMaterial(materialName, r => { tcs.SetResult(r); });

			return await tcs.Task;
		}

		public async Task<Mesh> LoadMeshAsync(string meshName)
		{
			var tcs = new TaskCompletionSource<Mesh>();
			
			LoadMesh(meshName, r => { tcs.SetResult(r); });

			return await tcs.Task;
		}

		public async Task<Renderer> LoadRendererAsync(string rendererName)
		{
			var tcs = new TaskCompletionSource<Renderer>();
			
			LoadRenderer(rendererName, r => { tcs.SetResult(r); });

			return await tcs.Task;
		}

		#endregion
		
		#region 私有方法
		/// <summary>
		/// 初始化 AssetBundle，完成后通知 InitAssetBundlesFinished
		/// </summary>
		public void InitAssetBundles()
		{
			StartCoroutine(InitAssetBundlesAsync());
		}

		private IEnumerator InitAssetBundlesAsync()
		{
			// Only the values 0 and 1 are published; no intermediate progress is reported.
			Publish(new InitAssetBundlesProgressChangeEvent { Value = 0 });
			yield return StartCoroutine(Initialize());
			Publish(new InitAssetBundlesProgressChangeEvent { Value = 1 });
			// Publishing this sets _isInitAssetBundlesFinished through the Setup subscription,
			// which lets LoadUIAtlas load.
			Publish(new InitAssetBundlesFinished());
		}

		protected IEnumerator Initialize()
		{

			// Initialize AssetBundleManifest which loads the AssetBundleManifest object.

			AssetBundleManager.SetSourceAssetBundleURL(FensaBex.Common.UrlHelper.GetStreamingAssetsPath() + "AssetBundles/");


			var request = AssetBundleManager.Initialize();

			// A null request leaves nothing to wait for, so the coroutine ends at once.
			if (request != null)
			{
				yield return StartCoroutine(request);
			}
		}
		
		
		private IEnumerator LoadAsset<T>(string assetBundleName, string assetName,System.Action<T> callback) where T : Object
		{
			// Shared loading core: a null request ends the coroutine without calling the callback;
			// otherwise the callback gets GetAsset<T> once the request has finished.
			var request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, typeof (T));
			if (request == null)
			{
				yield break;
			}
			yield return StartCoroutine(request);

			callback(request.GetAsset<T>());
		}
		
		private IEnumerator InvokeNextFrame<T>(System.Action<T> callback, T value)
		{
			// Yielding null once defers the callback to the next frame instead of running it
			// inside LoadUIAtlas.
			yield return null;
			callback(value);
		}

		private IEnumerator LoadAssets<T>(string assetBundleName, string assetName, System.Action<T[]> callback) where T : Object
		{
			var request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, typeof (T));
			if (request == null)
			{
				yield break;
			}
			yield return StartCoroutine(request);

			var assets = request.GetAssets<T>();
			
			callback(assets);
		}

		private IEnumerator LoadLevel(string sceneName,System.Action finish)
		{
			// Example: "Theme" loads level "Theme" from bundle "theme". finish runs only after the
			// request completes, and not at all when no request is returned.
			var request = AssetBundleManager.LoadLevelAsync(sceneName.ToLower(),sceneName,false);
			if (request == null)
			{
				yield break;
			}
			yield return StartCoroutine(request);
		
			finish?.Invoke();
		}
		
		
		public IEnumerator LoadTxtWWW(string url,System.Action<string> callback)
		{
			var www = new WWW(url);                

			yield return www;

			callback?.Invoke(www.text);
		}
		
		/// <summary>
		/// 获取服务器端视频的Url(指教师云)
		/// </summary>
		public string GetVideoUrl(string videoName)
		{		
			// No separator is added after the server URL, so "x.mp4" becomes the server URL
			// followed directly by "Videos/x.mp4".
			return string.Format("{0}Videos/{1}",FensaBex.Common.UrlHelper.GetResourceSeverUrl(),videoName);
		}
		
		public string GetInnerVideoUrl(string videoName)
		{		
			// A slash is added after streamingAssetsPath, so "x.mp4" becomes streamingAssetsPath +
			// "/InnerVideos/x.mp4".
			return string.Format("{0}/InnerVideos/{1}",Application.streamingAssetsPath,videoName);
		}               		
		
		#endregion

		#region 释放资源
		
		/// <summary>
		/// 释放之前加载的AB资源包
		/// </summary>
		public void UnLoadAssets(string assetBundleName, System.Action callback)
		{
			// The callback runs synchronously right after the unload call, and a null callback is
			// allowed.
			AssetBundleManager.UnloadAssetBundle(assetBundleName);
			if (callback != null)
			{
				callback();
			}
		}

		#endregion
	}
}
