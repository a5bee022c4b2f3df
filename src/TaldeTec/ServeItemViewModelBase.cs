/*
 * Data of one serve card: name, intro, picture and three counters (comment, browse, love) held as
 * strings. Each value sits in a property object created in Bind and is reached through a plain
 * accessor that reads or writes its Value, so no accessor works before Bind. ServeGuiController
 * sets these when it builds a card, writing "0" to the counters. Read and Write cover the five
 * string values by key; the Texture2D picture is not part of the stream.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;
    using UniRx;

    public class ServeItemViewModelBase : ViewModel
    {
	    
	    private P<string> _CommentProperty;
	    
	    private P<string> _IntroProperty;
	    
	    private P<string> _NameProperty;
	    
	    /// <summary>
	    /// The only non-string value; it holds a Texture2D loaded by ServeGuiController from the
	    /// serve's picture URL.
	    /// </summary>
	    private P<UnityEngine.Texture2D> _ServePictureProperty;
	    
	    private P<string> _BrowseProperty;
	    
	    private P<string> _LoveProperty;
        /// <summary>
        /// These members expose the property objects themselves, for binding; the same-named
        /// members below read and write their Value.
        /// </summary>
        [InspectorField("Comment"), Input]
	    public virtual P<string> CommentProperty
	    {
	        get { return _CommentProperty; }
	        set { _CommentProperty = value; }
	    }
        [InspectorField("Intro"), Input]
	    public virtual P<string> IntroProperty
	    {
	        get { return _IntroProperty; }
	        set { _IntroProperty = value; }
	    }
        [InspectorField("Name"), Input]
	    public virtual P<string> NameProperty
	    {
	        get { return _NameProperty; }
	        set { _NameProperty = value; }
	    }
        [InspectorField("ServePicture"), Input]
	    public virtual P<UnityEngine.Texture2D> ServePictureProperty
	    {
	        get { return _ServePictureProperty; }
	        set { _ServePictureProperty = value; }
	    }
        [InspectorField("Browse"), Input]
	    public virtual P<string> BrowseProperty
	    {
	        get { return _BrowseProperty; }
	        set { _BrowseProperty = value; }
	    }
        [InspectorField("Love"), Input]
	    public virtual P<string> LoveProperty
	    {
	        get { return _LoveProperty; }
	        set { _LoveProperty = value; }
	    }
        [InspectorField("Comment")]
        public virtual string Comment
        {
            get { return CommentProperty.Value; }
            set { CommentProperty.Value = value; }
        }
        [InspectorField("Intro")]
        public virtual string Intro
        {
            get { return IntroProperty.Value; }
            set { IntroProperty.Value = value; }
        }
        [InspectorField("Name")]
        public virtual string Name
        {
            get { return NameProperty.Value; }
            set { NameProperty.Value = value; }
        }
        /// <summary>
        /// Not serialized, so after Read it keeps whatever texture it held before.
        /// </summary>
        [InspectorField("ServePicture")]
        public virtual UnityEngine.Texture2D ServePicture
        {
            get { return ServePictureProperty.Value; }
            set { ServePictureProperty.Value = value; }
        }
        [InspectorField("Browse")]
        public virtual string Browse
        {
            get { return BrowseProperty.Value; }
            set { BrowseProperty.Value = value; }
        }
        /// <summary>
        /// Counters are strings, so callers format numbers before setting them; the controller sets
        /// "0".
        /// </summary>
        [InspectorField("Love")]
        public virtual string Love
        {
            get { return LoveProperty.Value; }
            set { LoveProperty.Value = value; }
        }
		public ServeItemViewModelBase(IEventAggregator aggregator) : 
				base(aggregator) {
		}
		/// <summary>
		/// Names given here match the keys used in Read and Write and in the InspectorField
		/// attributes.
		/// </summary>
		public override void Bind()
		{
		    base.Bind();
		    _CommentProperty = new P<string>(this, "Comment");
		    _IntroProperty = new P<string>(this, "Intro");
		    _NameProperty = new P<string>(this, "Name");
		    _ServePictureProperty = new P<UnityEngine.Texture2D>(this, "ServePicture");
		    _BrowseProperty = new P<string>(this, "Browse");
		    _LoveProperty = new P<string>(this, "Love");
		}
		
		/// <summary>
		/// Reads keys in the same order Write writes them: Comment, Intro, Name, Browse, Love;
		/// ServePicture is skipped.
		/// </summary>
		public override void Read(ISerializerStream stream)
		{
		    base.Read(stream);
            Comment = stream.DeserializeString("Comment");
            Intro = stream.DeserializeString("Intro");
            Name = stream.DeserializeString("Name");
            Browse = stream.DeserializeString("Browse");
            Love = stream.DeserializeString("Love");
    
		}
		
		
		/// <summary>
		/// Keys must stay equal to those in Read, or the values won't round-trip.
		/// </summary>
		public override void Write(ISerializerStream stream)
		{
		    base.Write(stream);
            stream.SerializeString("Comment", Comment);
            stream.SerializeString("Intro", Intro);
            stream.SerializeString("Name", Name);
            stream.SerializeString("Browse", Browse);
            stream.SerializeString("Love", Love);
    
		}

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }

		/// <summary>
		/// All six properties, the picture included, are reported with all four flags false, unlike
		/// the collections in the GUI and search models.
		/// </summary>
		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
		    base.FillProperties(list);
		    list.Add(new ViewModelPropertyInfo(_CommentProperty, false, false, false, false));
		    list.Add(new ViewModelPropertyInfo(_IntroProperty, false, false, false, false));
		    list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
		    list.Add(new ViewModelPropertyInfo(_ServePictureProperty, false, false, false, false));
		    list.Add(new ViewModelPropertyInfo(_BrowseProperty, false, false, false, false));
		    list.Add(new ViewModelPropertyInfo(_LoveProperty, false, false, false, false));
		}
		
	}
}
