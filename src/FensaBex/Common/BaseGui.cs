/*
 * Base for screens. It tracks init, opened and hidden state and runs each screen's open and close
 * sequence. Init must run first because it creates InitTasks. Open raises the busy counter, parks
 * the object out of view and awaits any queued init tasks; OnInitDataEnd then restores its
 * position and starts the show tween that ShowStyle selects. Every tween finishes in TweenEnd. On
 * show it sets IsOpened and calls OnAppearEnd; on close it invokes OnCloseAction, deactivates the
 * object and calls OnDisappearEnd.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using UnityEngine;
using uFrame.Kernel;

namespace FensaBex.Common
{
    public abstract class BaseGui : uFrameComponent, ICleanup
    {

        /// <summary>
        /// Backing field for IsBack. IsBack ignores it whenever BackScren is non-empty.
        /// </summary>
        protected bool isBack = true;   //true 入栈
        /// <summary>
        /// Invoked from TweenEnd after the close tween, while the object is still active.
        /// OnOpenAction is invoked at the very start of Open, before activation.
        /// </summary>
        public System.Action<BaseGui> OnCloseAction;
        public System.Action<BaseGui> OnOpenAction;

        /// <summary>
        /// 所属Ui层
        /// </summary>
        public UILayer BelongLayer;

        /// <summary>
        /// 打开时的效果
        /// </summary>
        public ShowStyle ShowStyle;

        /// <summary>
        /// 是否已经打开
        /// </summary>
        public bool IsOpened { get; protected set; }

        /// <summary>
        /// 是否已经初始化
        /// </summary>
        public bool IsInited { get; protected set; }

        /// <summary>
        /// 界面是否已经隐藏
        /// </summary>
        public bool IsHide { get; protected set; }

        /// <summary>
        /// 是否已经被MarkMgr标记
        /// </summary>
        public bool IsMark { get; protected set; }

        /// <summary>
        /// 点击返回键是否要返回到该界面
        /// </summary>
        public bool IsBack
        {
            get
            {
                // A non-empty BackScren forces true, so isBack false with BackScren "MainGui"
                // still reports true. GuiManager.ClosePop pops and closes the top screen only when
                // this is true.
                if (!string.IsNullOrEmpty(BackScren))
                {
                    return true;
                }
                return isBack;
            }
            protected set { isBack = value; }
        }
        /// <summary>
        ///  退出登录的时候，该界面是否需要销毁
        ///  ReleaseWhenLogout
        /// </summary>
        public bool IsReleaseWhenLogout { get; protected set; }
        /// <summary>
        /// 返回时的界面
        /// </summary>
        public string BackScren { get; protected set; }


        /// <summary>
        /// 开始传大的 args
        /// </summary>
        public object[] args { private set; get; }


        /// <summary>
        /// 显示界面所需要的数据任务队列
        /// </summary>
        public ObservableCollection<Task> InitTasks { get; private set; }


        /// <summary>
        /// 界面是否处于激活状态
        /// </summary>
        public bool active { get; private set; }


        /// <summary>
        /// 这里必须要 执行 这里得代码 XXGui.Instance = this;
        /// </summary>
        public virtual void Init()
        {
            IsInited = true;
            // Defaults to true, so GuiManager's logout handling destroys the screen; a subclass
            // that must survive logout has to set it false after calling base.Init.
            IsReleaseWhenLogout = true;

            _rectTransform = GetComponent<RectTransform>();

            //Init任务队列初始化
            InitTasks = new ObservableCollection<Task>();
            //监听InitTasks改变
            InitTasks.CollectionChanged += HandleChange;
        }

        public virtual void Cleanup()
        {
            // Only IsInited is reset; GuiManager calls this just before destroying the object.
            IsInited = false;
        }

        protected RectTransform _rectTransform;

        /// <summary>
        /// 传进来的 params
        /// </summary>
        /// <param name="args"></param>
        public void SetArgsStart(params object[] args)
        {
            // GuiManager calls SetArgsStart, then SetArgs, then Open, so SetArgs overrides can
            // read args set here.
            this.args = args;
        }

        /// <summary>
        /// 比如界面要展示的数据
        /// </summary>
        public virtual void SetArgs()
        {
            
        }

        /// <summary>
        ///   UI界面出现动画完成后的调用函数
        /// </summary>
        public virtual void OnAppearEnd()
        {
        }

        /// <summary>
        /// UI界面出现动画开始调用函数
        /// </summary>
        public virtual void OnAppearStart()
        {
        }

        /// <summary>
        ///  UI界面将要消失动画开始调用函数
        /// </summary>
        public virtual void OnDisappearStart()
        {
        }
        /// <summary>
        ///  UI界面消失动画完成后的调用函数(适合Stop之类的操作)
        /// </summary>
        public virtual void OnDisappearEnd()
        {
        }


        /// <summary>
        /// 打开界面
        /// 这里做 播动画 之类的效果
        /// </summary>
        public virtual void Open()
        {
            OnOpenAction?.Invoke(this);

            //自身置顶
            transform.SetAsLastSibling();

            gameObject.SetActive(true);

            // The screen is parked 10000 units out on each axis while its data loads, and
            // OnInitDataEnd moves it back to the origin. The busy counter raised below is lowered
            // in OnInitDataEnd.
            gameObject.transform.localPosition = Vector3.one * 10000;

            //忙碌状态
            HttpBusyness.GetInstance().BusynessCountIncrement(1);

            //初始化界面所需数据
            OnInitDataStart();
        }


        /// <summary>
        /// 初始化界面所需数据(界面数据初始化工作队列)
        /// </summary>
         public virtual async void OnInitDataStart()
        {
            // Because this is async void, Open returns before the tasks finish; with no tasks,
            // OnInitDataEnd runs inside Open. If any task faults, the await rethrows and
            // OnInitDataEnd is never reached, so the screen stays parked and busy.
            if (InitTasks.Count != 0)
            {
                await Task.WhenAll(InitTasks);
            }
            OnInitDataEnd();
        }

        /// <summary>
        /// 初始化界面任务加入队列
        /// </summary>
        public void AddInitTask(Task task)
        {
            // A task that is already queued is ignored. Each add raises CollectionChanged and
            // reaches TaskChange. Task.WhenAll takes its list when called, so a task added after
            // that point is not awaited.
            if (!InitTasks.Contains(task))
            {
                InitTasks.Add(task);
            }
        }
        /// <summary>
        ///  初始化界面任务移除队列
        /// </summary>
        public void RemoveInitTask(Task task)
        {
            // A task that is not queued is a no-op. A removal also raises CollectionChanged.
            if (InitTasks.Contains(task))
            {
                InitTasks.Remove(task);
            }
        }

        private void HandleChange(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Forwards every add and remove to TaskChange, which does nothing in the base class.
            TaskChange(sender, e);
        }

        /// <summary>
        /// 界面初始化————任务改变(当这个任务 的最后一个的当前为0的情况下)
        /// </summary>
        public virtual void TaskChange(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
        }


        /// <summary>
        /// (中间初始化数据Task)
        /// </summary>
        public virtual void OnInitDataEnd()
        {
            // Pairs with the increment made in Open.
            HttpBusyness.GetInstance().BusynessCountDescending(0);
            
            // Restored before OnAppearStart; the move styles then overwrite it with their
            // off-screen start position.
            gameObject.transform.localPosition = Vector3.zero;
            OnAppearStart();

            // Random is resolved here, because TweenStart has no case for Random and would never
            // reach TweenEnd.
            if (ShowStyle == ShowStyle.Random)
            {
                TweenStart(gameObject, RandomStyle(), true);
            }
            else
            {
                TweenStart(gameObject, ShowStyle, true);
            }
        }

        /// <summary>
        /// 关界面
        /// </summary>
        public virtual void Close()
        {
            // Random is drawn again here, so the closing style can differ from the opening one.
            // This does not call OnDisappearStart; GuiManager.Close(BaseGui) calls it before this
            // method.
            if (ShowStyle == ShowStyle.Random)
            {
                TweenStart(gameObject, RandomStyle(), false);
            }
            else
            {
                TweenStart(gameObject, ShowStyle, false);
            }
        }


        private void TweenStart(GameObject go, ShowStyle showStyle, bool isShow)
        {
            // NoEffect finishes at once. The other cases finish when their DOTween onComplete
            // fires.
            switch (showStyle)
            {
                case ShowStyle.NoEffect:
                    NoEffShow(isShow);
                    break;
                case ShowStyle.PopMiddle:
                    PopMidShow(go, isShow);
                    break;
                case ShowStyle.MoveUp:
                case ShowStyle.MoveDown:
                case ShowStyle.MoveLeft:
                case ShowStyle.MoveRight:
                case ShowStyle.MoveUp_EASE_OUT:
                case ShowStyle.MoveDown_EASE_OUT:
                case ShowStyle.MoveLeft_EASE_OUT:
                case ShowStyle.MoveRight_EASE_OUT:
                    MoveShow(go, showStyle, isShow);
                    break;
            }

        }

        //播放动画+设置参数
        private void NoEffShow(bool isShow)
        {
            TweenEnd(isShow);
        }


        //播放弹性动画+设置参数
        private void PopMidShow(GameObject go, bool isShow)
        {
            if (isShow)
            {
                // Showing grows the screen from scale 0 to 1 over 0.45s with an OutBack overshoot.
                // Hiding shrinks it from 1 to 0 over 0.35s with InBack.
                go.transform.localScale = Vector3.zero;
                go.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).onComplete = () =>
                {
                    TweenEnd(isShow);
                };
            }
            else
            {
                go.transform.localScale = Vector3.one;
                go.transform.DOScale(Vector3.zero, 0.35f).SetEase(Ease.InBack).onComplete = () =>
                {
                    TweenEnd(isShow);
                };
            }
        }


        /// <summary>
        ///移动类型+设置参数
        /// </summary>
        /// <param name="go"></param>
        /// <param name="stype"></param>
        /// <param name="isShow"></param>
        private void MoveShow(GameObject go, ShowStyle stype, bool isShow)
        {
            // The start offset is one full screen in pixels, applied as a localPosition. For
            // example, MoveLeft with Screen.width 1080 starts at (-1080,0,0) and slides to the
            // origin, and hiding slides back there.
            Vector3 startPos = Vector3.zero;

            bool isEASE_OUT = false;

            switch (stype)
            {
                case ShowStyle.MoveUp:
                    startPos = new Vector3(0, Screen.height, 0);
                    break;
                case ShowStyle.MoveUp_EASE_OUT:
                    isEASE_OUT = true;
                    startPos = new Vector3(0, Screen.height, 0);
                    break;

                case ShowStyle.MoveDown:
                    startPos = new Vector3(0, -Screen.height, 0);
                    break;
                case ShowStyle.MoveDown_EASE_OUT:
                    isEASE_OUT = true;
                    startPos = new Vector3(0, -Screen.height, 0);
                    break;

                case ShowStyle.MoveLeft:
                    startPos = new Vector3(-Screen.width, 0, 0);
                    break;
                case ShowStyle.MoveLeft_EASE_OUT:
                    isEASE_OUT = true;
                    startPos = new Vector3(-Screen.width, 0, 0);
                    break;

                case ShowStyle.MoveRight:
                    startPos = new Vector3(Screen.width, 0, 0);
                    break;
                case ShowStyle.MoveRight_EASE_OUT:
                    isEASE_OUT = true;
                    startPos = new Vector3(Screen.width, 0, 0);
                    break;
            }

            // Show takes 0.35s and hide takes 0.2s. EASE_OUT variants add OutBack on show and
            // InBack on hide; the others keep the tween's default ease.
            if (isShow)
            {
                go.transform.localPosition = startPos;

                if (isEASE_OUT)
                {
                    go.transform.DOLocalMove(Vector2.zero, 0.35f).SetEase(Ease.OutBack).onComplete = () =>
                    {
                        TweenEnd(isShow);
                    };
                }
                else
                {
                    go.transform.DOLocalMove(Vector2.zero, 0.35f).onComplete = () =>
                    {
                        TweenEnd(isShow);
                    };
                }
            }
            else
            {
                go.transform.localPosition = Vector2.zero;

                if (isEASE_OUT)
                {
                    go.transform.DOLocalMove(startPos, 0.2f).SetEase(Ease.InBack).onComplete = () =>
                    {
                        TweenEnd(isShow);
                    };
                }
                else
                {
                    go.transform.DOLocalMove(startPos, 0.2f).onComplete = () =>
                    {
                        TweenEnd(isShow);
                    };
                }
            }
        }



        /// <summary>
        /// 播放动画后的设置参数
        /// </summary>
        private void TweenEnd(bool isShow)
        {
            // On hide, OnCloseAction runs while the object is still active, before the object is
            // deactivated, IsOpened is cleared and OnDisappearEnd is called.
            if (isShow)
            {
                IsOpened = true;
                OnAppearEnd();
            }
            else
            {
                OnCloseAction?.Invoke(this);
                gameObject.SetActive(false);
                IsOpened = false;

                OnDisappearEnd();
            }
        }



        /// <summary>
        ///  隐藏界面
        /// </summary>
        public virtual void Hide()
        {
            // Hide and Show use only the active flag and IsHide, with no tween and no change to
            // IsOpened. Show does nothing unless Hide set IsHide.
            if (gameObject.activeSelf == true)
            {
                gameObject.SetActive(false);
                IsHide = true;
            }
        }

        /// <summary>
        /// 显示界面
        /// </summary>
        public virtual void Show()
        {
            if (IsHide)
            {
                gameObject.SetActive(true);
                IsHide = false;
            }
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        public virtual void Refresh()
        {
        }

        /// <summary>
        /// 打开界面的动画类型
        /// When Showing, this determines 
        /// 1.What tween animation will be used
        /// 2.the direction of the animation
        /// </summary>
        /// <returns></returns>
        private ShowStyle RandomStyle()
        {
            // With the 11 values of ShowStyle, r.Next(2, 10) returns an index from 2 to 9, which
            // is MoveUp through MoveRight_EASE_OUT. NoEffect, Random and PopMiddle are never
            // returned.
            Array allStyle = Enum.GetValues(typeof(ShowStyle)) as ShowStyle[];
            System.Random r = new System.Random();

            return (ShowStyle)allStyle.GetValue(r.Next(2, allStyle.Length - 1));
        }

        /// <summary>
        /// (观察者模式：大型解耦，小型解耦) 订阅者
        /// </summary>
        /// <param name="OnCloseAction"></param>
        public virtual void AddCloseAction(System.Action<BaseGui> OnCloseAction)
        {
            // Delegates are combined, so adding the same handler twice makes it run twice, and
            // each removal takes off its last added occurrence.
            this.OnCloseAction += OnCloseAction;
        }

        public virtual void RemoveCloseAction(System.Action<BaseGui> OnCloseAction)
        {
            this.OnCloseAction -= OnCloseAction;
        }

        public virtual void AddOpenAction(System.Action<BaseGui> OnOpenAction)
        {
            this.OnOpenAction += OnOpenAction;
        }

        public virtual void RemoveOpenAction(System.Action<BaseGui> OnOpenAction)
        {
            this.OnOpenAction -= OnOpenAction;
        }
    }

    /// <summary>
    /// 界面显示的动画类型
    /// 
    /// </summary>
    public enum ShowStyle
    {
        /// <summary>
        /// Order matters: RandomStyle picks by index, so reordering or appending values changes
        /// which styles it can return.
        /// </summary>
        NoEffect,       //无效果
        Random,         //随机风格
        MoveUp,         //上推
        MoveDown,       //下推
        MoveLeft,       //左推
        MoveRight,      //右推
        MoveUp_EASE_OUT,         //上推,后退
        MoveDown_EASE_OUT,       //下推,后退
        MoveLeft_EASE_OUT,       //左推,后退
        MoveRight_EASE_OUT,      //右推,后退
        PopMiddle       //中弹出
    }

}
