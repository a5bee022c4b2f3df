/*
 * Base classes for five events that implement the framework's JSON serialization interface.
 * Serialize returns the text of an empty JSON object and Deserialize ignores its input. As a
 * result, fields added by derived event classes, such as the success flag or an Id, are neither
 * written nor read back.
 */
namespace TaldeTec
{
    using Newtonsoft.Json.Linq;
    using uFrame.Attributes;
    using uFrame.IOC;
    using uFrame.Json;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;

    public class AddUserAwardEventBase : uFrame.MVVM.IJSonSerializable
    {
        /// <summary>
        /// Builds an empty node on each call, so the output does not depend on the event's state;
        /// the four classes below behave the same way.
        /// </summary>
        public virtual string Serialize()
        {
            JSONClass _serializeNode = new JSONClass();
            return _serializeNode.ToString();
        }
        
        public virtual void Deserialize(string json)
        {
        }
    }

    public class ShowOrderFormCodeEventBase : uFrame.MVVM.IJSonSerializable
    {
        public virtual string Serialize()
        {
            JSONClass _serializeNode = new JSONClass();
            return _serializeNode.ToString();
        }
        
        public virtual void Deserialize(string json)
        {
        }
    }

    public class EnterLotteryEventBase : uFrame.MVVM.IJSonSerializable
    {
        public virtual string Serialize()
        {
            JSONClass _serializeNode = new JSONClass();
            return _serializeNode.ToString();
        }
        
        public virtual void Deserialize(string json)
        {
        }
    }

    public class ExchangeAwardEventBase : uFrame.MVVM.IJSonSerializable
    {
        public virtual string Serialize()
        {
            JSONClass _serializeNode = new JSONClass();
            return _serializeNode.ToString();
        }
        
        public virtual void Deserialize(string json)
        {
        }
    }

    public class ExitLotteryEventBase : uFrame.MVVM.IJSonSerializable
    {
        public virtual string Serialize()
        {
            JSONClass _serializeNode = new JSONClass();
            return _serializeNode.ToString();
        }
        
        public virtual void Deserialize(string json)
        {
        }
    }
}
