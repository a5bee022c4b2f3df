/*
 * Renders a list of text and image rows from a JSON config whose "Content" key holds strings
 * prefixed with "Text=" or "Image=". Load fetches the config from the server and LocalLoad reads
 * it through ResourceService. Both cache the parsed list per name in viewData and feed each entry
 * to Items.Refresh with Draw as the callback. Draw fills one ImageTextItem, rebuilds layout and
 * reports MainContent's size through ResetCallback.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using Newtonsoft.Json;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.UFrameComponent
{
    public class ImageTextView : uFrameComponent
    {
        public RectTransform MyRectTransform;
        public ItemList Items;
        private RectTransform itemContent;
        public RectTransform MainContent;
        public Action<Vector2> ResetCallback;

        private class ViewData
        {
            public List<string> Notes;
        }

        /// <summary>
        /// Maps config name to parsed notes. It is cleared only by the reLoad flag, so later loads
        /// of a name skip fetching and parsing.
        /// </summary>
        private readonly Dictionary<string, ViewData> viewData = new Dictionary<string, ViewData>();

        public async System.Threading.Tasks.Task Load(string jsonName, bool reLoad = false)
        {
            // Clears the list before any early return, so an empty name leaves the view empty.
            Items.Reset();

            if (reLoad)
            {
                viewData.Clear();
            }

            if (string.IsNullOrEmpty(jsonName))
            {
                Debugger.LogWarning("ImageTextJosn is null");
                return;
            }

            if (itemContent == null)
            {
                itemContent = Items.GetComponent<RectTransform>();
            }

            // Scrolls the item container back to its origin for the new content.
            itemContent.anchoredPosition = Vector2.zero;

            if (!viewData.ContainsKey(jsonName))
            {
                var content = await AssetCacheService.Instance.LoadTextAssetFromServer(jsonName);
                if (!string.IsNullOrEmpty(content))
                {
                    var dictionary = JsonConvert.DeserializeObject<Dictionary<string, List<string>>>(content);
                    // The cache is checked again because another Load of the same name may have
                    // added it during the await, and Add would throw on a duplicate key.
                    if (dictionary != null && !viewData.ContainsKey(jsonName))
                    {
                        var notes = dictionary["Content"];
                        viewData.Add(jsonName, new ViewData() {Notes = notes});
                        for (var i = 0; i < notes.Count; i++)
                        {
                            Items.Refresh<string>(i, notes[i], Draw, true);
                        }
                    }
                    else
                    {
                        Debugger.LogWarning("图文配置解析错误！！-> " + jsonName);
                    }
                }
                else
                {
                    Debugger.LogWarning("图文配置为空！！-> " + jsonName);
                }
            }
            else
            {
                var notes = viewData[jsonName].Notes;
                for (var i = 0; i < notes.Count; i++)
                {
                    Items.Refresh<string>(i, notes[i], Draw, true);
                }
            }
        }

        /// <summary>
        /// Unlike Load, Items.Reset runs only once content is ready, inside the callback or the
        /// cached branch. Old rows stay visible while the text loads and also stay when the content
        /// is empty.
        /// </summary>
        public void LocalLoad(string jsonName, bool reLoad = false)
        {
            if (reLoad)
            {
                viewData.Clear();
            }

            if (string.IsNullOrEmpty(jsonName))
            {
                Items.Reset();
                Debugger.LogWarning("ImageTextJosn is null");
                return;
            }

            if (itemContent == null)
            {
                itemContent = Items.GetComponent<RectTransform>();
            }

            itemContent.anchoredPosition = Vector2.zero;

            if (!viewData.ContainsKey(jsonName))
            {
                ResourceService.Instance.LoadTxt(jsonName, delegate(string content)
                {
                    if (!string.IsNullOrEmpty(content))
                    {
                        var dictionary = JsonConvert.DeserializeObject<Dictionary<string, List<string>>>(content);
                        if (dictionary != null && !viewData.ContainsKey(jsonName))
                        {
                            var notes = dictionary["Content"];
                            viewData.Add(jsonName, new ViewData() {Notes = notes});
                            Items.Reset();
                            for (var i = 0; i < notes.Count; i++)
                            {
                                Items.Refresh<string>(i, notes[i], Draw, true);
                            }
                        }
                    }
                    else
                    {
                        Debug.LogWarning("图文配置为空！！-> " + jsonName);
                    }
                });
            }
            else
            {
                Items.Reset();
                var notes = viewData[jsonName].Notes;
                for (var i = 0; i < notes.Count; i++)
                {
                    Items.Refresh<string>(i, notes[i], Draw, true);
                }
            }
        }

        const string TextLabel = "Text=";
        const string ImageLabel = "Image=";
        const string TitleEndLabel = @"</center>";
        const string TitleStartLabel = @"<center>";
        /// <summary>
        /// Spaces become this character in Draw so Unity Text does not break lines at them.
        /// </summary>
        private const string NoBreakingSpace = "\u00A0"; //&nbsp; 不断行的空白格

        /// <summary>
        /// async void, run once per note. Text rows finish right away, while image rows finish
        /// their layout only after the texture download returns.
        /// </summary>
        private async void Draw(string str, GameObject obj)
        {
            var item = obj.GetComponent<ImageTextItem>();
            if (str.StartsWith(TextLabel))
            {
                item.IsText = true;
                item.IsImage = false;
                item.Text.gameObject.SetActive(true);
                item.Image.gameObject.SetActive(false);

                var cutStr = str.Substring(TextLabel.Length);
                if (!string.IsNullOrEmpty(cutStr))
                {
                    item.Text.text = cutStr;
                    // Both tags must appear for a title. The tags are stripped and the line
                    // centred, so "Text=<center>My Title</center>" shows "My Title" centred.
                    if (item.Text.text.Contains(TitleStartLabel) && item.Text.text.Contains(TitleEndLabel))
                    {
                        item.IsTitle = true;
                        item.Text.text = item.Text.text.Replace(TitleStartLabel, "");
                        item.Text.text = item.Text.text.Replace(TitleEndLabel, "");
                        item.Text.alignment = TextAnchor.UpperCenter;
                    }
                    else
                    {
                        item.IsTitle = false;
                        item.Text.alignment = TextAnchor.UpperLeft;
                    }

                    // Turns the literal two characters backslash-n in the JSON into real line
                    // breaks.
                    item.Text.text = item.Text.text.Replace("\\n", "\n");
                    item.Text.text = item.Text.text.Replace(" ", NoBreakingSpace);
                    LayoutRebuilder.ForceRebuildLayoutImmediate(item.Text.rectTransform);
                }
            }
            else if (str.StartsWith(ImageLabel))
            {
                item.IsText = false;
                item.IsImage = true;
                item.Text.gameObject.SetActive(false);
                item.Image.gameObject.SetActive(true);

                // "Text=" is 5 characters, plus 1 gives 6, the length of "Image=", so the rest is
                // the image name.
                var cutStr = str.Substring(TextLabel.Length + 1);

                var sp = await AssetCacheService.Instance.LoadTexture2DFromServer(cutStr);
                var image = item.Image;
                image.ChangeImageSprite(sp);
                // Clicking opens ImageShowGui with the sprite the image is currently showing.
                item.ClickAction = delegate
                {
                    GuiManager.Instance.Open<ImageShowGui>(new object[] {item.Image.overrideSprite});
                };

                item.Image.SetNativeSize();
                LayoutRebuilder.ForceRebuildLayoutImmediate(item.Image.rectTransform);
            }
            else
            {
                Debugger.LogError("图文配置开头标识错误！！-> " + str);
            }

            // The item is rebuilt before MainContent so the container measures the row's new size,
            // and that size is then reported to ResetCallback.
            LayoutRebuilder.ForceRebuildLayoutImmediate(item.SelfRectTransform);
            LayoutRebuilder.ForceRebuildLayoutImmediate(MainContent);
            ResetCallback?.Invoke(MainContent.sizeDelta);
        }
    }
}
