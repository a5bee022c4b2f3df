// Stand-in for uFrame MVVM's view models, written from the game's calls: ViewModel (its
// constructor runs Bind), observable properties P<T>, command signals Signal<T>, collections,
// commands, managers and the reflection infos the generated code fills.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using UniRx;

namespace uFrame.MVVM.ViewModels
{
    public abstract class ViewModel : IUFSerializable, INotifyPropertyChanged, IDisposable
    {
        CompositeDisposable m_Disposer;
        List<ViewModelPropertyInfo> m_Properties;
        List<ViewModelCommandInfo> m_Commands;

        protected ViewModel() { Bind(); }

        protected ViewModel(IEventAggregator aggregator)
        {
            Aggregator = aggregator;
            Bind();
        }

        public IEventAggregator Aggregator { get; set; }
        public virtual string Identifier { get; set; }
        public int References { get; set; }
        public CompositeDisposable Disposer { get { return m_Disposer ?? (m_Disposer = new CompositeDisposable()); } }
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void Bind() { }
        public virtual void Read(ISerializerStream stream) { Identifier = stream.DeserializeString("Identifier"); }
        public virtual void Write(ISerializerStream stream) { stream.SerializeString("Identifier", Identifier); }
        protected virtual void FillCommands(List<ViewModelCommandInfo> list) { }
        protected virtual void FillProperties(List<ViewModelPropertyInfo> list) { }

        public List<ViewModelPropertyInfo> Properties
        {
            get { if (m_Properties == null) { m_Properties = new List<ViewModelPropertyInfo>(); FillProperties(m_Properties); } return m_Properties; }
        }

        public List<ViewModelCommandInfo> Commands
        {
            get { if (m_Commands == null) { m_Commands = new List<ViewModelCommandInfo>(); FillCommands(m_Commands); } return m_Commands; }
        }

        internal void RaisePropertyChanged(string name) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name)); }

        public virtual void Dispose()
        {
            m_Disposer?.Dispose();
            (Aggregator ?? uFrameKernel.EventAggregator).Publish(new ViewModelDestroyedEvent { ViewModel = this });
        }

        public override string ToString() { return GetType().Name + (Identifier != null ? "#" + Identifier : ""); }
    }

    public struct ViewModelCreatedEvent { public ViewModel ViewModel; }
    public struct ViewModelDestroyedEvent { public ViewModel ViewModel; }

    /// <summary>An observable property of a view model: every set notifies the subscribers, even with the same
    /// value (the game sets a flag to true again to ask for a refresh); bindings made onlyWhenChanged skip those.</summary>
    public class P<T> : ISubject<T>, IObservableProperty
    {
        readonly Subject<T> m_Subject = new Subject<T>();
        T m_Value;

        public P() { }
        public P(T value) { m_Value = value; }
        public P(ViewModel owner, string propertyName) { Owner = owner; PropertyName = propertyName; }

        public ViewModel Owner { get; set; }
        public string PropertyName { get; private set; }
        public T LastValue { get; private set; }
        public Type ValueType { get { return typeof(T); } }

        public T Value
        {
            get { return m_Value; }
            set
            {
                LastValue = m_Value;
                m_Value = value;
                Owner?.RaisePropertyChanged(PropertyName);
                m_Subject.OnNext(value);
            }
        }

        public object ObjectValue { get { return m_Value; } set { Value = (T)value; } }

        public IObservable<Unit> AsUnit { get { return m_Subject.Select(_ => Unit.Default); } }

        public void OnNext(T value) { Value = value; }
        public void OnError(Exception error) { m_Subject.OnError(error); }
        public void OnCompleted() { m_Subject.OnCompleted(); }
        public IDisposable Subscribe(IObserver<T> observer) { return m_Subject.Subscribe(observer); }
        public IDisposable SubscribeInternal(Action<object> propertyChanged) { return m_Subject.Subscribe(v => propertyChanged(v)); }
        public override string ToString() { return m_Value?.ToString() ?? ""; }
    }

    public class ViewModelCommand : IViewModelCommand
    {
        public ViewModel Sender { get; set; }
    }

    /// <summary>A command stream of a view model: OnNext runs the controller's Action, then the subscribers.</summary>
    public class Signal<T> : ISignal<T>, ISubject<T> where T : ViewModelCommand, new()
    {
        readonly Subject<T> m_Subject = new Subject<T>();

        public Signal() { }
        public Signal(ViewModel owner) { Owner = owner; }

        public ViewModel Owner { get; set; }
        public Action<T> Action { get; set; }
        public Type SignalType { get { return typeof(T); } }

        public void OnNext(T value)
        {
            Action?.Invoke(value);
            m_Subject.OnNext(value);
        }

        public void Publish(T data) { OnNext(data); }
        public void Publish(object data) { OnNext((T)data); }
        public void Publish() { OnNext(new T()); }
        public void OnError(Exception error) { m_Subject.OnError(error); }
        public void OnCompleted() { m_Subject.OnCompleted(); }
        public IDisposable Subscribe(IObserver<T> observer) { return m_Subject.Subscribe(observer); }
    }

    /// <summary>A view model's list property.</summary>
    public class ModelCollection<T> : ObservableCollection<T>, IObservableProperty
    {
        public ModelCollection() { }
        public ModelCollection(ViewModel owner, string propertyName) { Owner = owner; PropertyName = propertyName; }
        public ModelCollection(IEnumerable<T> items) : base(items) { }

        public ViewModel Owner { get; set; }
        public string PropertyName { get; set; }

        public void AddRange(IEnumerable<T> items)
        {
            if (items == null) return;
            foreach (var item in items) Add(item);
        }

        public object ObjectValue { get { return this; } set { } }
        public Type ValueType { get { return typeof(T); } }
        public IObservable<Unit> AsUnit { get { return Observable.Create<Unit>(o => SubscribeInternal(_ => o.OnNext(Unit.Default))); } }

        public IDisposable SubscribeInternal(Action<object> changed)
        {
            System.Collections.Specialized.NotifyCollectionChangedEventHandler h = (s, e) => changed(this);
            CollectionChanged += h;
            return Disposable.Create(() => CollectionChanged -= h);
        }
    }

    public class ViewModelManager<T> : IViewModelManager<T> where T : ViewModel
    {
        readonly List<T> m_ViewModels = new List<T>();
        public IList<T> ViewModels { get { return m_ViewModels; } }
        public void Add(T viewModel) { if (!m_ViewModels.Contains(viewModel)) m_ViewModels.Add(viewModel); }
        public void Remove(T viewModel) { m_ViewModels.Remove(viewModel); }
        public void Add(ViewModel viewModel) { if (viewModel is T t) Add(t); }
        public void Remove(ViewModel viewModel) { if (viewModel is T t) Remove(t); }
        public IEnumerator<T> GetEnumerator() { return m_ViewModels.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ViewModelPropertyInfo
    {
        public ViewModelPropertyInfo(IObservableProperty property, bool isElementProperty, bool isCollectionProperty, bool isEnum, bool isComputed = false)
        {
            Property = property; IsElementProperty = isElementProperty; IsCollectionProperty = isCollectionProperty; IsEnum = isEnum; IsComputed = isComputed;
        }

        /// <summary>A property kept outside P&lt;T&gt;, named only.</summary>
        public ViewModelPropertyInfo(string name, bool isElementProperty, bool isCollectionProperty, bool isEnum, bool isComputed = false)
        {
            Name = name; IsElementProperty = isElementProperty; IsCollectionProperty = isCollectionProperty; IsEnum = isEnum; IsComputed = isComputed;
        }

        public string Name { get; set; }
        public IObservableProperty Property { get; set; }
        public bool IsElementProperty { get; set; }
        public bool IsCollectionProperty { get; set; }
        public bool IsEnum { get; set; }
        public bool IsComputed { get; set; }
    }

    public class ViewModelCommandInfo
    {
        public ViewModelCommandInfo(string name, ISignal signal) { Name = name; Signal = signal; }
        public ViewModelCommandInfo(string name, object signal) { Name = name; Signal = signal as ISignal; }
        public string Name { get; set; }
        public ISignal Signal { get; set; }
        public Type ParameterType { get; set; }
    }
}
