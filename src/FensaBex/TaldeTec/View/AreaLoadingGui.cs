/*
 * Shows a loading panel for area downloads. Init caches the progress image, the progress text and
 * a mesh material, and OnInitDataStart resets the bar and subscribes to two notifications from the
 * download controller. Each progress notification scrolls the material's texture and rewrites the
 * percentage text, a close notification closes the panel, and OnDestroy removes both observers.
 */
namespace FensaBex.TaldeTec.View
{
    using global::TaldeTec;
    using UnityEngine;
    using UnityEngine.UI;
    using FensaBex.Common;

    public class AreaLoadingGui : BaseGui
    {
        private AssetDownLoadCtrl assetDownLoadCtrl;
        private Image progressImg;
        private Text progressTxt;
        private Material material;

        public override void Init()
        {
            base.Init();
            isBack = false;
            IsMark = true;
            GameObjectRef gameObjectRef = this.GetComponent<GameObjectRef>();
            progressImg = gameObjectRef["Progress"].GetComponent<Image>();
            progressTxt = gameObjectRef["ProgressTxt"].GetComponent<Text>();
            MeshRenderer meshRenderer = gameObjectRef["jiazai_lu"].GetComponent<MeshRenderer>();
            // Renderer.materials returns this renderer's own material instances, so the texture
            // offsets set in LoadProgress change only this mesh.
            material = meshRenderer.materials[0];
        }

        public override void OnInitDataStart()
        {
            base.OnInitDataStart();
            progressImg.fillAmount = 0f;
            assetDownLoadCtrl = CoreMgr.Instance.GetController<AssetDownLoadCtrl>("AssetDownLoadCtrl");
            assetDownLoadCtrl.AddObserver("DownloadArea", LoadProgress);
            assetDownLoadCtrl.AddObserver("AreaLoadingGuiClose", Loaded);
            progressTxt.text = string.Format("正在绘制地图{0}", "0%");
        }

        void LoadProgress(params object[] args)
        {
            // The first argument is read as a fraction from 0 to 1. The vertical offset is 1.02
            // minus progress, so 0.5 gives 0.52, and the text shows the truncated percentage, so
            // 0.999 shows 99.
            var progress = float.Parse(args[0].ToString());
            material.SetTextureOffset("_MainTex", new Vector2(0, 1.02f + -1 * progress));
            progressTxt.text = string.Format("正在绘制地图{0}%", (int)(progress * 100));
        }

        void Loaded(params object[] args)
        {
            Close();
        }

        public override void OnInitDataEnd()
        {
            base.OnInitDataEnd();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Observers are removed only when the controller reference tests true, which covers a
            // panel destroyed before OnInitDataStart assigned it.
            if (assetDownLoadCtrl)
            {
                assetDownLoadCtrl.RemoveObserver("DownloadArea", LoadProgress);
                assetDownLoadCtrl.RemoveObserver("AreaLoadingGuiClose", Loaded);
            }
        }
    }
}
