/*
 * Runs an AR photo screen: a role picture is shown as a sprite on a model in front of the AR
 * camera, the user picks roles from a table, moves and scales the model, and captures a photo to
 * share. OnInitDataStart loads roles and user info first; OnInitDataEnd then starts Vuforia and
 * builds the model parent at the camera. DelayCreateModel needs that parent, and roleDatas, before
 * it loads the model and fills the table. chooseExploreId is shared by the table callbacks, the
 * explore name lookup and the picture loading check.
 */
namespace TaldeTec {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using DG.Tweening;
    using FensaBex.Common;
    using UnityEngine;
    using UnityEngine.Networking;
    using UnityEngine.UI;
    using UnityEngine.Video;
    using Vuforia;

    public class ArPhotoGui :BaseArScanGui {

        /// <summary>
        /// One model asset is loaded for all roles; choosing a role only swaps the sprite on its
        /// SpriteRenderer.
        /// </summary>
        private string modelDefaultPrefab = "linqiaozhi";

        [SerializeField]
        private Texture2D[] _aniTexs;

        /// <summary>
        /// Local position of the model under modelParentGo, which is scaled by (5, 5, 1).
        /// </summary>
        private readonly Vector3 modelPos = new Vector3(0, 0, 22);
        /// <summary>
        /// Anchored positions of the list table, stored from Vector2 with z = 0; AniList_OnClick
        /// tells them apart by x being above 750.
        /// </summary>
        private readonly Vector3 aniListInsidePos = new Vector2(101.78f, 265);
        private readonly Vector3 aniListOutsidePos = new Vector2(1334f, 188);

        private ModelDisplay modleDisplay;

        private RectTransform tableViewRect;
        private GameObject modelParentGo;
        private GameObject curModelDisplayGo;
        private GameObject helpViewGo;

        private Camera arCamera;

        /// <summary>
        /// Canvas size in canvas units, used as both capture rect and output size.
        /// </summary>
        private Vector2 screenShotSize;

        private Texture2D shareTexture;

        private Transform extraCanvasParent;

        private GameObject roleTableViewGo;

        private TableView roleTableView;
        private ScaleGesture scaleGesture;
        private MoveGesture moveGesture;

        private List<RoleData> roleDatas;
        /// <summary>
        /// Explore id of the chosen role; set from args and changed only when an owned role is
        /// clicked.
        /// </summary>
        private int chooseExploreId;

        /// <summary>
        /// Last clicked role item, re-evaluated by PrevChoose when the choice changes.
        /// </summary>
        private RoleItem curRoleItem;
        private SpriteRenderer spriteRenderer;
        /// <summary>
        /// Item that matched chooseExploreId when the table first filled; ResetFirstRole clears it
        /// after the first click.
        /// </summary>
        private RoleItem firstRoleItem;

        private Dir dir;

        private Image shareImage;
        private GameObject shareView;
        private RectTransform frameTransform;

        private SharePanel sharePanel;
        private GameObject button;
        private Text time;
        private Image userIcon;
        private Text userName;
        private Text address;
        private Image sharePicture;

        public override void Init() {
            base.Init();
            this.screenShotSize = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
            this.arCamera = CameraHelper.Instance.ArCamera;
            this.extraCanvasParent = GameObject.Find("_MainRoot").transform;

            var refs = this.GetComponent<GameObjectRef>();
            this.tableViewRect = refs["TableView"].GetComponent<RectTransform>();
            this.helpViewGo = refs["HelpView"];

            this.shareView = refs["ShareView"];
            button = refs["Bottom"];
            frameTransform = refs["ShareFrame"].GetComponent<RectTransform>();
            roleTableViewGo = refs["RoleView"];

            dir = refs["Dir"].GetComponent<Dir>();
            shareImage = refs["ShareImage"].GetComponent<Image>();

            userName = refs["RoleName"].GetComponent<Text>();
            time = refs["Time"].GetComponent<Text>();
            address = refs["Address"].GetComponent<Text>();
            userIcon = refs["RoleIcon"].GetComponent<Image>();
            sharePicture = refs["SharePicture"].GetComponent<Image>();

            EventTriggerListener.Get(refs["BackBtn"]).OnClick += this.Back_OnClick;

            EventTriggerListener.Get(refs["CloseAniListBtn"]).OnClick += this.CloseAniList_OnClick;
            EventTriggerListener.Get(refs["HelpBtn"]).OnClick += Help_OnClick;
            EventTriggerListener.Get(refs["AniBtn"]).OnClick += this.AniList_OnClick;
            EventTriggerListener.Get(refs["HelpViewBack"]).OnClick += this.CloseHelp_OnClick;
            EventTriggerListener.Get(refs["CutBtn"]).OnClick += this.Photo_OnClick;
            EventTriggerListener.Get(refs["Rect3"]).OnClick += this.Rect3_OnClick;

            // Paired with the unregister call in Close so the callback does not outlive the
            // screen.
            VuforiaARController.Instance.RegisterOnPauseCallback(this.OnVuforiaPaused);
            refs["AndroidIcon"].SetActive(true);
            sharePicture.gameObject.SetActive(false);
        }
        
        /// <summary>
        /// Returns false and leaves the share card untouched when no user data comes back;
        /// otherwise fills the nickname, today's month and day, and the head image.
        /// </summary>
        private async Task<bool> GetUserInfo() {
            UserDataDto userInfo = await UserInfoService.Instance.GetUserData();
            if (userInfo != null) {
                userName.text = userInfo.nickname;
                time.text = DateTime.Now.Month + "月" + DateTime.Now.Day + "日";
                Texture2D texture2D = await UserInfoService.Instance.GetHeadImg();
                userIcon.ChangeImageSprite(texture2D);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks up the chosen explore and shows its name; a null result leaves the old text.
        /// </summary>
        private async void GetExploreName() {
            ExploreDto res = await RouteService.Instance.GetLocalExploreById(chooseExploreId);
            if (res != null) {
                address.text = res.name;
            }
        }

        /// <summary>
        /// Sets both gestures' Unable flag to isCan; gestures not yet created are skipped.
        /// </summary>
        private void MoveAndScale(bool isCan) {
            if (scaleGesture != null) {
                scaleGesture.Unable = isCan;
            }
            if (moveGesture != null) {
                moveGesture.Unable = isCan;
            }
        }
        
        private void Rect3_OnClick(GameObject obj) {
            Help_OnClick(null);
        }

        public override void OnAppearStart() {
            base.OnAppearStart();
            DelayCreateModel();
        }

        public override void OnAppearEnd() {
            base.OnAppearEnd();
            this.shareView.SetActive(false);
            FirstInArPhoto();
            StartCoroutine(this.RotateSceneAngle(1));
        }

        /// <summary>
        /// args[0] must be an int; an id of 0 is replaced by 19 before it is stored.
        /// </summary>
        public override void SetArgs() {
            base.SetArgs();
            int id = (int)args[0];
            if(id == 0) {
                id = 19;
            }
            chooseExploreId = id;
        }

        /// <summary>
        /// User info is awaited after roles, and the base step runs only once both are done.
        /// </summary>
        public override async void OnInitDataStart() {
            await GetData();
            await GetUserInfo();
            base.OnInitDataStart();
        }

        /// <summary>
        /// Vuforia starts before the model parent is created and moved to the AR camera position.
        /// </summary>
        public override void OnInitDataEnd() {
            base.OnInitDataEnd();
            CaptureScreens.InitSreenShotCanvas();
            OpenCameraDevice();
            this.InitModelParent();
            this.ResetModelParentPos();
        }

        /// <summary>
        /// Roles without animation icons are dropped before the join; the comma-separated picture
        /// and icon strings become lists.
        /// </summary>
        private async Task<bool> GetData() {
            var data = await ExploreEventService.Instance.GetRoles();
            var allRole = data.Where(p => p.ModelAniIcons != null);
            var have = await FigureService.Instance.GetExploreHave();
            // Inner join on explore id: a role with no ownership entry is left out, and one with
            // two entries appears twice.
            var joinData = allRole.Join(have, a => a.explore_id, a => a.ExploreId, (o, i) => {
                return new RoleData() {
                    Pictures = o.ModelPictures.Split(',').ToList(),
                    AniIcons = o.ModelAniIcons.Split(',').ToList(),
                    ExploreId = o.explore_id,
                    ModelIcon = o.image_name,
                    IsHave = i.IsHave,
                };
            });
            // Ordering by !IsHave puts owned roles first (false sorts before true) and keeps the
            // service order within each group.
            roleDatas = joinData.OrderBy(p => !p.IsHave).ToList();
            return true;
        }

        protected override void Start() {
            base.Start();
        }

        /// <summary>
        /// Only the first entry sets the flag; every later entry opens the help view.
        /// </summary>
        private void FirstInArPhoto() {
            if (!SettingService.Instance.IsFirtInArPhoto) {
                SettingService.Instance.IsFirtInArPhoto = true;
            }
            else {
                Help_OnClick(null);
            }
        }
        /// <summary>
        /// Waits the given seconds before copying the camera's rotation to the model parent;
        /// OnAppearEnd passes 1.
        /// </summary>
        private IEnumerator RotateSceneAngle(float second) {
            yield return new WaitForSeconds(second);
            this.ResetModelParentAngle();
        }

        /// <summary>
        /// Tears down the model and its parent, releases the screenshot frame, disables Vuforia and
        /// drops the pause callback.
        /// </summary>
        public override void Close() {
            base.Close();
            if (this.curModelDisplayGo != null) {
                GameObject.Destroy(this.curModelDisplayGo);
                this.curModelDisplayGo = null;
            }
            if (this.modelParentGo != null) {
                GameObject.Destroy(modelParentGo);
            }
            CaptureScreens.ReleaseScreenShotFrame();
            this.CloseCameraDevice();
            VuforiaARController.Instance.UnregisterOnPauseCallback(this.OnVuforiaPaused);
        }

        void FixedUpdate() {
            this.UpdateModelAngle();
        }

        /// <summary>
        /// Closes the named GUIs so this screen is not stacked over them.
        /// </summary>
        public override void Open() {
            base.Open();
            GuiManager.Instance.Close("MainGui");
            GuiManager.Instance.Close("AllCollectsGui");
            GuiManager.Instance.Close("ShowFigureGui");
        }

        private void Back_OnClick(GameObject obj) {
            GuiManager.Instance.Close(this);
            AudioManager.Instance.PlayAudio("click");
        }

        private void Cancle_OnClick(GameObject obj) {
            shareTexture = null;
        }

        /// <summary>
        /// Passes the captured texture and args[0] to ShareGui; backing out of it clears the
        /// texture.
        /// </summary>
        private async void Share_OnClick(GameObject obj) {
            AudioManager.Instance.PlayAudio("click");

            var shareGui = await GuiManager.Instance.OpenAsync<ShareGui>(shareTexture, (int)args[0]);
            shareGui.BackCallback = () => { 
                Cancle_OnClick(null);
            };
        }

        private void CloseAniList_OnClick(GameObject obj) {
            this.tableViewRect.anchoredPosition = aniListOutsidePos;
        }

        /// <summary>
        /// Toggles the list: from the outside x (1334, above 750) it moves inside, and from the
        /// inside x (101.78) it moves back out.
        /// </summary>
        private void AniList_OnClick(GameObject obj) {
            this.tableViewRect.anchoredPosition = tableViewRect.anchoredPosition.x > 750 ? aniListInsidePos : aniListOutsidePos;
        }
        
        /// <summary>
        /// The help view is shown and hidden by scale, not by SetActive, and each gesture's Unable
        /// flag follows from that scale: shown gives false.
        /// </summary>
        private void Help_OnClick(GameObject obj) {
            AudioManager.Instance.PlayAudio("click");
            helpViewGo.transform.localScale = Vector3.one;
            if (scaleGesture != null) {
                scaleGesture.Unable = (helpViewGo.transform.localScale != Vector3.one);
            }
            if (moveGesture != null) {
                moveGesture.Unable = (helpViewGo.transform.localScale != Vector3.one);
            }
        }

        /// <summary>
        /// Scale zero hides the help view, which makes the gestures' Unable flags true.
        /// </summary>
        private void CloseHelp_OnClick(GameObject obj) {
            helpViewGo.transform.localScale = Vector3.zero;
            if (scaleGesture != null) {
                scaleGesture.Unable = (helpViewGo.transform.localScale != Vector3.one);
            }
            if (moveGesture != null) {
                moveGesture.Unable = (helpViewGo.transform.localScale != Vector3.one);
            }
        }

        /// <summary>
        /// Awaits the service call before capturing; capture runs as a coroutine.
        /// </summary>
        private async void Photo_OnClick(GameObject obj) {
            await ActivityShareService.Instance.GetCompletePhoto();
            StartCoroutine(StartCutPhoto());
        }

        /// <summary>
        /// Stops the Dir playback while the share view is open; the share panel's back action
        /// restarts it.
        /// </summary>
        private IEnumerator StartCutPhoto() {
            AudioManager.Instance.PlayAudio("click");
            dir.IsPlay = false;
            
            Camera  pCamera = this.arCamera;

            // The AR camera is rendered into a texture the size of the canvas.
            this.shareTexture = CaptureScreens.CaptureCamera(pCamera, new Rect(0, 0, this.screenShotSize.x, this.screenShotSize.y), new Vector2(this.screenShotSize.x, this.screenShotSize.y));
            yield return new WaitForEndOfFrame();
            if(this.shareTexture != null) {
                // The frame keeps its current x size and gets a y size of x times the screen's
                // height-to-width ratio; for example, a 600 x size on a 750×1334 canvas gives a y
                // size of about 1067.
                float height = frameTransform.sizeDelta.x;
                float width = height * (screenShotSize.y / screenShotSize.x);
                frameTransform.sizeDelta = new Vector2(height, width);
                shareImage.ChangeImageSprite(this.shareTexture);
                shareView.SetActive(true);
                CreateSharePanel();
            }
        }

        /// <summary>
        /// 获取去掉操作按钮的截图
        /// </summary>
        private void GetSharePicture() {
            // x centres the frame on the canvas, so a 750 canvas with a 600 frame gives 75; y
            // starts at 338 and shifts by the full top-minus-bottom safe-area margin.
            float x = (ScreenManager.MainCanvasSize.x - frameTransform.sizeDelta.x) * 0.5f;
            int y = 338;
            y -= (int)(SafeAreaPanel.TopMagin - SafeAreaPanel.BottomMagin);
            CaptureScreenService.Instance.SetScreenShot(new Rect(x, y,
                                                        frameTransform.rect.width,
                                                        frameTransform.rect.height), ShowPicture);
        }

        private void ShowPicture(string n,Texture2D texture2) {
            sharePicture.ChangeImageSprite(texture2);
            sharePicture.gameObject.SetActive(true);
        }

        /// <summary>
        /// The first call wires the item and click callbacks and builds the list; later calls only
        /// reload it with the current role count.
        /// </summary>
        private void UpdateRoleTableView() {
            if (roleTableView == null) {
                roleTableView = roleTableViewGo.GetComponent<TableView>();
                // Filling an item shows the role and its highlight; the item for the chosen id
                // also sets the explore name and the first model picture.
                roleTableView.SetItemCallBack = (o, i) => {
                    var item = o.GetComponent<RoleItem>();
                    item.SetData(roleDatas[i], chooseExploreId, spriteRenderer);
                    if (chooseExploreId == roleDatas[i].ExploreId) {
                        this.firstRoleItem = item;
                        this.GetExploreName();
                        this.FirstSetModel(roleDatas[i]);
                    }
                };
                // Only an owned role changes the choice; RoleItem.Click loads its picture and
                // shows a toast otherwise.
                roleTableView.SetOnClickBack = (o, i) => {
                    var item = o.GetComponent<RoleItem>();
                    if (item.Click(item.ExpolreId)) {
                        chooseExploreId = item.ExpolreId;
                        this.GetExploreName();
                        ResetFirstRole();
                        // PrevChoose runs before curRoleItem is replaced, so the previously
                        // clicked item loses its highlight against the new id.
                        PrevChoose();
                        this.curRoleItem = item;
                        // Puts the model back to its base scale for the new role.
                        scaleGesture.ResetScale();
                    }
                };
                roleTableView.InitList(roleDatas.Count);
            }
            else {
                roleTableView.ReLoad(roleDatas.Count, true, true);
                return;
            }
        }

        /// <summary>
        /// Refreshes the first item's highlight against the new id, then drops the reference so
        /// this happens once.
        /// </summary>
        private void ResetFirstRole() {
            if (firstRoleItem != null) {
                firstRoleItem.Choose(chooseExploreId);
                firstRoleItem = null;
            }
        }

        private void PrevChoose() {
            if (curRoleItem) {
                curRoleItem.Choose(chooseExploreId);
            }
        }

        /// <summary>
        /// Loads the role's first picture and applies it to the shared model sprite.
        /// </summary>
        private async void FirstSetModel(RoleData data) {
            Texture2D texture = await AssetCacheService.Instance.LoadTexture2DFromServer(data.Pictures[0]);
            // A role chosen while the picture loaded keeps its own picture.
            if (chooseExploreId != data.ExploreId) {
                return;
            }
            Rect rect = new Rect(0, 0, texture.width, texture.height);
            Sprite sprite = Sprite.Create(texture, rect, new Vector2(0.5f, 0.5f));
            spriteRenderer.sprite = sprite;
        }

        private void RefreshAniUiList() {
        }

        private void PlayAni_OnClick(GameObject obj) {
            
        }

        private void CloseCameraDevice() {
            VuforiaInit.Instance.DisableVuforia();
        }

        private void OpenCameraDevice() {
            VuforiaInit.Instance.CameraPermission = OnCameraPermission;
            VuforiaInit.Instance.EnableVuforia();
        }

        /// <summary>
        /// Any result of the permission callback closes this screen.
        /// </summary>
        private void OnCameraPermission(bool obj) {
            GuiManager.Instance.Close(this);
        }

        /// <summary>
        /// Closes this screen and ShareGui when Vuforia resumes, that is, when paused is false.
        /// </summary>
        private void OnVuforiaPaused(bool paused) {
            if (!paused) {
                GuiManager.Instance.Close(this);
                GuiManager.Instance.Close("ShareGui");
            }
        }

        /// <summary>
        /// Built once under the bottom bar. Sharing reports success at once, offers no reward and
        /// hides Weibo; backing out hides the share view and resumes Dir.
        /// </summary>
        private async void CreateSharePanel() {
            if (this.sharePanel == null) {
                sharePanel = await GuiManager.Instance.CreateUIGameObject<SharePanel>(button.transform);
                sharePanel.HasReward = false;
                sharePanel.OnShare = async () => {
                    return true;
                };
                sharePanel.ShareCallback = () => { };
                sharePanel.BackAcion = () => {
                    shareView.SetActive(false);
                    dir.IsPlay = true;
                };
                sharePanel.HasWeiBo = false;
                // Same centring as GetSharePicture, but x and y are shifted by half the safe-area
                // margin differences and rounded up.
                float x = (ScreenManager.MainCanvasSize.x - frameTransform.sizeDelta.x) * 0.5f;
                float y = 338;
                x -= (SafeAreaPanel.RightMagin - SafeAreaPanel.LeftMagin) * 0.5f;
                y -= (SafeAreaPanel.TopMagin - SafeAreaPanel.BottomMagin) * 0.5f;
                sharePanel.ShotRect = new Rect(Mathf.CeilToInt(x), Mathf.CeilToInt(y),
                                                        frameTransform.rect.width,
                                                        frameTransform.rect.height);
            }
        }

        private void RefreshModelDisplayHandler() {
            
        }

        /// <summary>
        /// The null check keeps repeated appear calls from loading a second model; modelParentGo
        /// must already exist.
        /// </summary>
        private async void DelayCreateModel() {
            if(this.curModelDisplayGo == null) {
                curModelDisplayGo = await ResourceService.Instance.LoadModelAsync(modelDefaultPrefab);
                curModelDisplayGo.transform.SetParent(modelParentGo.transform, false);
                scaleGesture = curModelDisplayGo.AddComponent<ScaleGesture>();
                moveGesture = curModelDisplayGo.AddComponent<MoveGesture>();
                var boxCollider = curModelDisplayGo.AddComponent<BoxCollider>();
                curModelDisplayGo.transform.localPosition = modelPos;
                curModelDisplayGo.transform.localScale = Vector3.one;
                // spriteRenderer has to be set before UpdateRoleTableView, because the item
                // callbacks hand it to each RoleItem.
                spriteRenderer = curModelDisplayGo.GetComponent<SpriteRenderer>();
                moveGesture.MainCamera = arCamera;
                dir.SetTarget(curModelDisplayGo.transform);
                dir.IsPlay = true;

                curModelDisplayGo.SetActive(true);
                // Passing true sets both gestures' Unable flag right after they are added.
                this.MoveAndScale(true);
                this.UpdateRoleTableView();
                this.RefreshAniUiList();
            }
        }

        /// <summary>
        /// Parents the model root under _MainRoot without keeping world position and scales it by
        /// (5, 5, 1).
        /// </summary>
        private void InitModelParent() {
            this.modelParentGo = new GameObject("ARModelParent");
            this.modelParentGo.transform.SetParent(this.extraCanvasParent, false);
            this.modelParentGo.transform.localScale = new Vector3(5, 5, 1);
        }

        /// <summary>
        /// Only the position is copied here; the rotation is copied later by RotateSceneAngle.
        /// </summary>
        private void ResetModelParentPos() {
            this.modelParentGo.transform.position = this.arCamera.transform.position;
        }

        private void ResetModelParentAngle() {
            this.modelParentGo.transform.eulerAngles = this.arCamera.transform.eulerAngles;
        }

        private void UpdateModelAngle() {
            if (this.curModelDisplayGo == null) {
                return;
            }
        }
    }
}
