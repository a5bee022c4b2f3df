/*
 * Drives the mail screens on uFrame MVVM: a detail view and one view per mail row. The two base
 * views copy their inspector-set fields into a new view model when it is created. EmailViewBase
 * also binds IsRefreshView so that EmailView can run its UpdateView callback. EmailView fills in
 * the text and award icons from an EmailDetailDto. Its claim button publishes GetEmailAwardsEvent,
 * and a later RefreshEmailDetailEvent marks the mail as claimed. Each row publishes ReadEmailEvent
 * with its Index when clicked.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using FensaBex.Common;

namespace TaldeTec
{
    /// <summary>
    /// Adds nothing to its base; it exists as the concrete type that EmailViewBase names in
    /// ViewModelType and casts to.
    /// </summary>
    public class EmailViewModel : EmailViewModelBase
    {
        public EmailViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }

    public class EmailViewBase : ViewBase
    {
        /// <summary>
        /// These hidden serialized fields only seed the view model: InitializeViewModel copies them
        /// once, and later changes to them are not pushed across.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public bool _IsRefreshView;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public bool _HasNoReadEmail;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _LeftTime;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _Type;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _Title;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public string _Content;
        /// <summary>
        /// FormerlySerializedAs keeps values saved under the old field name; the flag becomes the
        /// only-when-changed argument of BindProperty in Bind.
        /// </summary>
        [FormerlySerializedAs("_IsRefreshViewonlyWhenChanged")]
        [UFGroup("IsRefreshView")]
        [SerializeField]
        [HideInInspector]
        protected bool _IsRefreshViewOnlyWhenChanged;
        #region Properties
        public override String DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        public override Type ViewModelType
        {
            get
            {
                return typeof(EmailViewModel);
            }
        }
        /// <summary>
        /// The Typed ViewModelObject
        /// </summary>
        public EmailViewModel Email
        {
            get
            {
                return (EmailViewModel)ViewModelObject;
            }
        }
        #endregion
        /// <summary>
        /// The base runs first, then each serialized field is copied to the model; the cast throws
        /// InvalidCastException if the model is not an EmailViewModel.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            var typedModel = (EmailViewModel)model;
            typedModel.IsRefreshView = this._IsRefreshView;
            typedModel.HasNoReadEmail = this._HasNoReadEmail;
            typedModel.LeftTime = this._LeftTime;
            typedModel.Type = this._Type;
            typedModel.Title = this._Title;
            typedModel.Content = this._Content;
        }
        public override void Bind()
        {
            base.Bind();
            // _BindIsRefreshView defaults to true, so the binding is skipped only when it is
            // cleared in the inspector.
            if (this._BindIsRefreshView)
            {
                this.BindProperty(this.Email.IsRefreshViewProperty, IsRefreshViewChanged, _IsRefreshViewOnlyWhenChanged);
            }
        }
        [UFToggleGroup("IsRefreshView")]
        [HideInInspector]
        public bool _BindIsRefreshView = true;
        /// <summary>
        /// An empty hook that EmailView overrides.
        /// </summary>
        public virtual void IsRefreshViewChanged(bool arg1) {
        }
    }

    public class EmailViewItemBase : ViewBase
    {
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public string _Title;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public string _MailId;
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public bool _IsGet;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public string _Time;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _Content;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _LeftTime;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _Awards;
        #region Properties
        public override String DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        public override Type ViewModelType
        {
            get
            {
                return typeof(EmailItemViewModel);
            }
        }
        /// <summary>
        /// The Typed ViewModelObject
        /// </summary>
        public EmailItemViewModel EmailItem
        {
            get
            {
                return (EmailItemViewModel)ViewModelObject;
            }
        }
        #endregion
        /// <summary>
        /// Works like the detail view's version but for EmailItemViewModel, copying all seven row
        /// fields.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            var typedModel = (EmailItemViewModel)model;
            typedModel.Title = this._Title;
            typedModel.MailId = this._MailId;
            typedModel.IsGet = this._IsGet;
            typedModel.Time = this._Time;
            typedModel.Content = this._Content;
            typedModel.LeftTime = this._LeftTime;
            typedModel.Awards = this._Awards;
        }
        public override void Bind()
        {
            base.Bind();
        }
    }

    //邮件详情界面
    public class EmailView : EmailViewBase
    {
        [SerializeField]
        private Text _title;

        [SerializeField]
        private Text _content;

        [SerializeField]
        private Text _leftTime;

        /// <summary>
        /// 领取按钮图片
        /// </summary>
        [SerializeField]
        private Image _getBtnImage;

        [SerializeField]
        private Material _grayMat;

        [SerializeField]
        private Text _getBtnText;

        [SerializeField]
        private GameObject _awardPrefab;

        [SerializeField]
        private GameObject HasGotBtn;

        /// <summary>
        /// Found in KernelLoaded as the prefab's parent; SetDetailView and SetAwards use it, so
        /// they need KernelLoaded to have run first.
        /// </summary>
        private RectTransform _awardsParent;

        /// <summary>
        /// Mirrors is_get, the claimed flag; GetAward publishes only while it is false, and a
        /// successful RefreshEmailDetailEvent sets it to true.
        /// </summary>
        private bool _isRead;

        private string _emailId;

        /// <summary>
        /// Passed unchanged inside GetEmailAwardsEvent; this class never invokes it.
        /// </summary>
        public Action<bool> GetCallback;

        public Action UpdateView;

        public EmailGui MainGui;

        /// <summary>
        /// A pool of award items reused by position so that opening mails again does not create new
        /// objects each time.
        /// </summary>
        private readonly List<EmailAwardItem> _awardsShow = new List<EmailAwardItem>();

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            // DisposeWith ties the subscription to this view, so it ends when the view is
            // destroyed.
            this.OnEvent<RefreshEmailDetailEvent>().Subscribe(RefreshViewHandle)
                .DisposeWith(this);

            EventTriggerListener.Get(_getBtnImage.gameObject).OnClick += o =>
            {
                GetAward();
            };

            // Award clones are parented to the prefab's parent, so that container is the one
            // hidden and moved.
            _awardsParent = _awardPrefab.transform.parent.GetComponent<RectTransform>();
        }

        /// <summary>
        /// A null detail leaves the view unchanged; awards must be non-null and expiry_time must
        /// hold a value, or the calls below throw.
        /// </summary>
        public void SetDetailView(EmailDetailDto emailDetail)
        {
            if (emailDetail == null)
                return;

            // Scale zero hides the element without deactivating it, so with no awards the award
            // row, timer and claim button all disappear.
            _awardsParent.localScale = emailDetail.awards.Count == 0 ? Vector3.zero : Vector3.one;
            _leftTime.transform.localScale = emailDetail.awards.Count == 0 ? Vector3.zero : Vector3.one;
            _getBtnImage.transform.localScale = emailDetail.awards.Count == 0 ? Vector3.zero : Vector3.one;
            _emailId = emailDetail.id;
            _title.text = emailDetail.title;
            _content.text = emailDetail.content;
            // TimeSpan.Days drops the remainder: 2 days 23 hours left shows 2; a past expiry gives
            // zero or a negative number.
            _leftTime.text = $"剩余领取时间：{(emailDetail.expiry_time.Value - DateTime.Now).Days}天";
            _leftTime.gameObject.SetActive(!emailDetail.is_get);
            _isRead = emailDetail.is_get;
            HasGotBtn.transform.localScale = emailDetail.is_get ? Vector3.one : Vector3.zero;
            _getBtnImage.transform.localScale = emailDetail.awards.Count == 0 ? Vector3.zero : Vector3.one;
     

            // SetAwards is async void, so this call returns at its first texture await and the
            // lines after run before the icons are filled.
            SetAwards(emailDetail.awards);
            // This overrides the scale set earlier: with 0 days 20 hours left, Days is 0 and the
            // timer is hidden even when awards exist.
            if ((emailDetail.expiry_time.Value - DateTime.Now).Days > 0)
                _leftTime.transform.localScale = Vector3.one;
            else
                _leftTime.transform.localScale = Vector3.zero;
        }

        /// <summary>
        /// Claims one mail only (IsGetAll false); a claimed mail just logs and publishes nothing.
        /// </summary>
        public void GetAward()
        {
            if (_isRead == false)
            {
                AudioManager.Instance.PlayAudio("gold", false);
                this.Publish(new GetEmailAwardsEvent
                {
                    IsGetAll = false,
                    EmailId = _emailId,
                    Callback = GetCallback
                });
            }
            else
            {
                Debugger.Log("已领取");
            }
        }

        /// <summary>
        /// Only a change to true runs UpdateView; false is ignored.
        /// </summary>
        public override void IsRefreshViewChanged(bool arg1)
        {
            base.IsRefreshViewChanged(arg1);
            if (arg1)
                UpdateView?.Invoke();
        }

        private void RefreshViewHandle(RefreshEmailDetailEvent evt)
        {
            // A failed claim leaves the view as it was, so the button can be pressed again.
            if (evt.Succeed)
            {
                _isRead = true;
                if (_leftTime != null)
                    _leftTime.gameObject.SetActive(false);
                HasGotBtn.transform.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// First hides every pooled item so leftovers from a mail with more awards vanish, then
        /// fills items one by one in order, waiting for each server texture.
        /// </summary>
        private async void SetAwards(List<EmailAwardDto> awards)
        {
            for (int i = 0; i < _awardsShow.Count; i++)
            {
                _awardsShow[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < awards.Count; i++)
            {
                var temp = awards[i];
                int num = temp.num;
                Texture2D tex = null;
                if (temp.image != null)
                    tex = await AssetCacheService.Instance.LoadTexture2DFromServer(temp.image);
                CreateAwardItem(i, num, tex);
            }

            var temp2 = _awardsParent.anchoredPosition;
            // Moves the container left by half the span: 3 awards give x = -(2)*132*0.5 = -132, 1
            // award gives 0, and 0 awards give +66.
            temp2.x = -(awards.Count - 1) * 132 * 0.5f;
            _awardsParent.anchoredPosition = temp2;
        }

        /// <summary>
        /// Reuses the pooled item at this index or clones the prefab and adds it to the pool;
        /// SetParent with false keeps the clone's local layout values.
        /// </summary>
        private void CreateAwardItem(int index, int num, Texture2D tex)
        {
            EmailAwardItem item;
            if (_awardsShow.Count > index)
            {
                item = _awardsShow[index];
            }
            else
            {
                item = Instantiate(_awardPrefab).GetComponent<EmailAwardItem>();
                item.transform.SetParent(_awardPrefab.transform.parent, false);
                _awardsShow.Add(item);
            }
            // With no texture the icon keeps whatever sprite it had, which may be from an earlier
            // mail when the item is reused.
            if(tex != null)
                item.Icon.ChangeImageSprite(tex);
            item.Num.text = num.ToString();
            item.gameObject.SetActive(true);
        }
    }

    //邮件标题界面
    public class EmailViewItem : EmailViewItemBase
    {
        [SerializeField]
        private Text _title;
        [SerializeField]
        private Text _time;
        [SerializeField]
        private GameObject _redPoint;
        [SerializeField]
        private GameObject _onclickGo;
        [SerializeField]
        private Color _readColor;
        [SerializeField]
        private Color _unReadColor;
        [SerializeField]
        private GameObject[] _readIcons;

        public Action<int> OnClick;
        private EmailItemViewModel _emailItemViewModel;
        /// <summary>
        /// Set by whoever builds the list; it is the value sent in ReadEmailEvent, so it must match
        /// the row's position in the list that handles the event.
        /// </summary>
        public int Index { private get; set; }
        public override void KernelLoaded()
        {
            base.KernelLoaded();
            EventTriggerListener.Get(_onclickGo).OnClick += o=>
            {
                this.Publish(new ReadEmailEvent()
                {
                    Index = Index
                });
            };
        }

        /// <summary>
        /// Keeps the model and redraws once; later model changes are not observed. IsGet hides the
        /// red dot, picks _unReadColor for both texts and shows _readIcons[0] instead of [1], so
        /// the array needs two entries.
        /// </summary>
        public void SetViewModel(EmailItemViewModel vm)
        {
            _emailItemViewModel = vm;
            _title.text = vm.Title;
            _time.text = vm.Time;
            _redPoint.SetActive(!vm.IsGet);
            _title.color = vm.IsGet ? _unReadColor : _readColor;
            _time.color = vm.IsGet ? _unReadColor : _readColor;
            _readIcons[0].transform.localScale = vm.IsGet ? Vector3.one : Vector3.zero;
            _readIcons[1].transform.localScale = !vm.IsGet ? Vector3.one : Vector3.zero;
        }
    }
}
