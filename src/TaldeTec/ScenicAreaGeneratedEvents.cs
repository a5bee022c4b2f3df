/*
 * Event payloads for the scenic area screens, exchanged through the uFrame event aggregator: a
 * store food id, a comment count for one typed item, a travel note id, and a map open flag. The
 * base classes meet IJSonSerializable without touching any field, so the values declared on the
 * derived classes are neither written by Serialize nor read by Deserialize.
 */
namespace TaldeTec
{
    using uFrame.Kernel;                                        
    using uFrame.Attributes;                                    
    using uFrame.MVVM;
    using UnityEngine;                                          
    using UnityEngine.EventSystems;                             
    using uFrame.IOC;                                           
    using UniRx;    
    
    public class OpenStoreFoodEvent : OpenStoreFoodEventBase
	{
        public int FoodId;
	}
    
    public class OpenStoreFoodEventBase : IJSonSerializable
    {
        
        /// <summary>
        /// Yields the text of an empty JSON object, whatever the derived event holds.
        /// </summary>
        public virtual string Serialize()
        {
            return new uFrame.Json.JSONClass().ToString();
        }
        
        public virtual void Deserialize(string json)
        {
            
        }
    }
    
    public class RefreshCommentSumEvent : RefreshCommentSumEventBase
	{
        /// <summary>
        /// Together these let a listener find the one item whose count changed, e.g. TravelFood
        /// with TypeId 7 and Sum 12.
        /// </summary>
        public CommentType CommentType;
        public int TypeId;
        public int Sum;
	}
    
    public class RefreshCommentSumEventBase : IJSonSerializable
    {
        
        public virtual string Serialize()
        {
            return new uFrame.Json.JSONClass().ToString();
        }
        
        public virtual void Deserialize(string json)
        {
            
        }
    }
    
    /// <summary>
	/// 游记详情打开
	/// </summary>
    public class OpenTravelNoteEvent : OpenTravelNoteEventBase
	{
        public int NoteId;
	}
    
    /// <summary>
	/// 游记详情打开
	/// </summary>
    public class OpenTravelNoteEventBase : IJSonSerializable
    {
        
        public virtual string Serialize()
        {
            return new uFrame.Json.JSONClass().ToString();
        }
        
        public virtual void Deserialize(string json)
        {
            
        }
    }
    
    public class ScenicAreaMapEvent
    {
        public bool isOpen { get; set; }
    }
}
