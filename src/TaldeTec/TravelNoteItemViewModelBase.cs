/*
 * Holds one travel note list entry: an id, a picture and a name in P<T> fields, plus a ClickNote
 * signal that ExecuteClickNote fires. Bind creates the signal and the fields. Read and Write
 * persist only the id and name. FillCommands and FillProperties list the signal and the three
 * fields for the framework.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using Debug = UnityEngine.Debug;
using UnityEngine.EventSystems;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.IOC;
using uFrame.Json;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    public class TravelNoteItemViewModelBase : ViewModel
    {
        private P<int> _TravelNoteIdProperty;
        
        /// <summary>
        /// Texture2D value that Read and Write leave out, so after Read it keeps whatever it held
        /// before.
        /// </summary>
        private P<UnityEngine.Texture2D> _NotePictureProperty;
        
        private P<string> _NoteNameProperty;
        
        /// <summary>
        /// Null until Bind or the public setter assigns it. ExecuteClickNote and FillCommands both
        /// use it.
        /// </summary>
        private Signal<ClickNoteCommand> _ClickNote;
        
        public TravelNoteItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<int> TravelNoteIdProperty
        {
            get
            {
                return _TravelNoteIdProperty;
            }
            set
            {
                _TravelNoteIdProperty = value;
            }
        }
        
        public virtual P<UnityEngine.Texture2D> NotePictureProperty
        {
            get
            {
                return _NotePictureProperty;
            }
            set
            {
                _NotePictureProperty = value;
            }
        }
        
        public virtual P<string> NoteNameProperty
        {
            get
            {
                return _NoteNameProperty;
            }
            set
            {
                _NoteNameProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes through the virtual TravelNoteIdProperty, so it throws
        /// NullReferenceException if that field has not been assigned yet.
        /// </summary>
        public virtual int TravelNoteId
        {
            get
            {
                return TravelNoteIdProperty.Value;
            }
            set
            {
                TravelNoteIdProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Texture2D NotePicture
        {
            get
            {
                return NotePictureProperty.Value;
            }
            set
            {
                NotePictureProperty.Value = value;
            }
        }
        
        public virtual string NoteName
        {
            get
            {
                return NoteNameProperty.Value;
            }
            set
            {
                NoteNameProperty.Value = value;
            }
        }
        
        public virtual Signal<ClickNoteCommand> ClickNote
        {
            get
            {
                return _ClickNote;
            }
            set
            {
                _ClickNote = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // Created before the property fields and replaced by a new instance on every Bind
            // call. Subscribers to an earlier instance no longer receive the commands that
            // ExecuteClickNote sends.
            ClickNote = new Signal<ClickNoteCommand>(this);
            _TravelNoteIdProperty = new P<int>(this, "TravelNoteId");
            _NotePictureProperty = new P<UnityEngine.Texture2D>(this, "NotePicture");
            _NoteNameProperty = new P<string>(this, "NoteName");
        }
        
        /// <summary>
        /// Sends a newly made ClickNoteCommand and sets none of its members.
        /// </summary>
        public virtual void ExecuteClickNote()
        {
            ClickNote.OnNext(new ClickNoteCommand());
        }
        
        /// <summary>
        /// Restores only TravelNoteId and NoteName. The keys must match Write, e.g. "TravelNoteId"
        /// on both sides.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            TravelNoteId = stream.DeserializeInt("TravelNoteId");
            NoteName = stream.DeserializeString("NoteName");
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("TravelNoteId", TravelNoteId);
            stream.SerializeString("NoteName", NoteName);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Registers the signal under the name "ClickNote" with ParameterType typeof(void),
            // matching ExecuteClickNote, which takes no argument.
            list.Add(new ViewModelCommandInfo("ClickNote", ClickNote){ParameterType=typeof(void)});
        }
        
        /// <summary>
        /// Lists all three fields with all four flags false, including NotePicture even though it
        /// is not serialized.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_TravelNoteIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NotePictureProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NoteNameProperty, false, false, false, false));
        }
    }
}
