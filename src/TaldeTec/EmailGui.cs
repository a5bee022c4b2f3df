/*
 * Shows the email list and a detail view for one Email view model created through EmailController.
 * Init wires the buttons and events. On each open, SetArgs marks the next refresh as initial, and
 * OnInitDataStart awaits EmailController.RefreshEmails before the base start runs. The view calls
 * RefreshEmail through UpdateView, which toggles the buttons and the empty notice by scale and
 * builds or reloads the TableView. A cell click or a ReadEmailEvent fetches that mail's detail and
 * shows the detail view.
 */
using FensaBex.Common;
using static FensaBex.Common.Delegates;
using FensaBex.UFrameComponent;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using UnityEngine.UI;

namespace TaldeTec
{
    public class EmailGui : BaseGui
    {
        #region Vrisables

        [SerializeField]
        private EmailView _view;

        public EmailController EmailController;

        private ModelCollection<EmailItemViewModel> _getAll;

        private TableView _emailTableView;
        private GameObject _emailTableGo;

        private GameObject _detailViewGo;
        private GameObject _getBntGo;
        private GameObject _deleteBtnGo;
        private GameObject _btnBottom;
        private GameObject _noEmailGo;

        private bool _isInit = false;
        private int _curReadEmailIndex;

        #endregion

        #region Public Methods
        public override void Init()
        {
            base.Init();

            EmailController = uFrameKernel.Container.Resolve<EmailController>();
            // The view model has to exist before RefreshEmail or SetEmailItem read _view.Email.
            _view.ViewModelObject = EmailController.Create("Email");

            var refs = GetComponent<GameObjectRef>();

            OpenUiGameobject(refs);

            _getBntGo = refs["GetBtn"];
            _noEmailGo = refs["NoEmail"];
            _btnBottom = refs["BtnBottom"];
            _deleteBtnGo = refs["DeleteBtn"];
            _emailTableGo = refs["TableView"];
            _detailViewGo = refs["DetailView"];
            this.OnEvent<ReadEmailEvent>().Subscribe(ReadEmail);

            //一键领取按钮
            EventTriggerListener.Get(_getBntGo).OnClick += o=>
            {
                AudioManager.Instance.PlayAudio("gold");
                Publish(new GetEmailAwardsEvent
                {
                    IsGetAll = true,
                });
            };

            EventTriggerListener.Get(_deleteBtnGo).OnClick += o =>
            {
                EmailController.DeleteAllEmail(_view.Email);
            };
            //邮件详情界面关闭按钮
            EventTriggerListener.Get(refs["DetailBackBtn"]).OnClick += (o) =>
            {
                // The detail view is hidden by zero scale rather than deactivation, which matches
                // how OnEmailItemClick shows it again.
                _detailViewGo.transform.localScale = Vector3.zero;
            };
            //遮罩层的点击事件
            EventTriggerListener.Get(refs["Mask"]).OnClick += (o) =>
            {
                _detailViewGo.transform.localScale = Vector3.zero;
            };

            //全部邮件信息
            this.OnEvent<GetAllEmailEvent>().Subscribe(p =>
            {
                // The latest collection is kept only in _getAll, and SetArgs clears it on each
                // open.
                _getAll = p.Emails;
            }).DisposeWith(this);

            _view.UpdateView = RefreshEmail;
            _view.MainGui = this;
        }
        public override void SetArgs()
        {
            base.SetArgs();

            _isInit = true;
            _getAll = null;

            _curReadEmailIndex = 0;
        }

        public override async void OnInitDataStart()
        {
            await EmailController.RefreshEmails();
            base.OnInitDataStart();
        }

        public override void Close()
        {
            base.Close();

        }
        #endregion

        #region PrivateMethods
        private async void OpenUiGameobject(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform,true,true);
            header.BackHandle = () => { Publish(new RefreshUserGradeEvent()); };
            header.Init(this, "邮件", GuiHeader.BackType.Normal);
        }

        private void RefreshEmail()
        {
            // Collect-all shows while HasNoReadEmail is true; delete-all shows only when it is
            // false and the list is non-empty. For example, 0 emails hides the bottom bar and
            // delete button and shows the no-email notice.
            _getBntGo.transform.localScale = _view.Email.HasNoReadEmail ? Vector3.one : Vector3.zero;
            _deleteBtnGo.transform.localScale = (!_view.Email.HasNoReadEmail && _view.Email.EmailItems.Count!=0) ? Vector3.one : Vector3.zero;
            _btnBottom.transform.localScale = _view.Email.EmailItems.Count != 0 ? Vector3.one : Vector3.zero;
            _noEmailGo.transform.localScale = _view.Email.EmailItems.Count == 0 ? Vector3.one : Vector3.zero;

            // The TableView is looked up and given its cell callback only on the first refresh.
            // Later refreshes reload it with the new count and pass _isInit, which is true only
            // for the first refresh after SetArgs.
            if (_emailTableView == null)
            {
                _emailTableView = _emailTableGo.GetComponent<TableView>();
                _emailTableView.SetItemCallBack = SetEmailItem;
                _emailTableView.InitList(_view.Email.EmailItems.Count);
            }
            else
                _emailTableView.ReLoad(_view.Email.EmailItems.Count, _isInit);


            // Cleared so that only the first refresh after an open is treated as initial.
            _isInit = false;
        }

        private void SetEmailItem(GameObject go, int index)
        {
            var item = go.GetComponent<EmailViewItem>();
            item.SetViewModel(_view.Email.EmailItems[index]);
            item.Index = index;
            item.OnClick += OnEmailItemClick;
        }

        /// <summary>
        /// The event carries a list index and goes to the same handler as a cell click.
        /// </summary>
        private void ReadEmail(ReadEmailEvent evt)
        {
            OnEmailItemClick(evt.Index);
        }

        public async void OnEmailItemClick(int index)
        {
            // The index is resolved against EmailItems when the click is handled, so it must still
            // be valid for the current list. After the detail arrives, the main red point is
            // refreshed and the detail view is scaled back to visible.
            var detailDto = await EmailController.GetEmailDetail(_view.Email.EmailItems[index].MailId);
            _view.SetDetailView(detailDto);
            EmailController.RefreshMainRedPoint();
            _detailViewGo.transform.localScale = Vector3.one;
        }
        #endregion
    }
}
