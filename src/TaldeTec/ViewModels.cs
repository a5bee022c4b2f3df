/*
 * Command and event types for the grade module. Commands that derive from ViewModelCommand carry
 * the Sender that the view components set and that the controller handlers cast back. The two
 * plain command classes carry no data.
 */
namespace TaldeTec
{
    using UnityEngine;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using uFrame.Json;
    
    
    public class ClickAwardCommand {
    }
    
    public class GerAdministratorCommand {
    }
    
    public class RefreshAwardCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    }
    
    public class DeleteAwardHintCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    }
    
    public class GetAwardHintCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    }
    
    public class AddUserAwardCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    }
    
    public class AddAwardHintCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    }
    
    public class GetAdministratorCommand : uFrame.MVVM.ViewModels.ViewModelCommand {
    }

    /// <summary>
    /// Set by ExchangeAwardController to the result of the add-user-award request before the event
    /// is published.
    /// </summary>
    public class AddUserAwardEvent : AddUserAwardEventBase
    {
        public bool isSucceed;
         
    }

    public class ShowOrderFormCodeEvent : ShowOrderFormCodeEventBase
    {
        public int Id { get; set; }
    }

    public class EnterLotteryEvent : EnterLotteryEventBase
    {
        
    }

    public class ExchangeAwardEvent : ExchangeAwardEventBase
    {
        
    }

    public class ExitLotteryEvent : ExitLotteryEventBase
    {
        
    }
}
