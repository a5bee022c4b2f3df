using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;

namespace TaldeTec {
	/// <summary>
	/// Registers the Mine screens' controllers and view model managers with the container. Each
	/// controller property falls back to a container-created instance when injection left it unset.
	/// </summary>
	public class MineLoaderBase : SystemLoader{
		MineLevelController _MineLevelController;
		GradeTaskItemController _GradeTaskItemController;
		UserInfoController _UserInfoController;
		UserGradeGuiController _UserGradeGuiController;
		UserSignController _UserSignController;
		GradeTaskController _GradeTaskController;
		PlayerSettingGuiController _PlayerSettingGuiController;
		MyGradeGuiController _MyGradeGuiController;

		[Inject]
		public virtual MineLevelController MineLevelController {
			// Creating the instance lazily lets Load register a controller even when nothing was
			// injected. A value set later through the setter replaces it.
			get { 
				  // Set up the default value, this ensures the property is never null
				  if (_MineLevelController == null) {
					  // CreateInstance lets the container fill the new controller's own injected
					  // members.
					  _MineLevelController = Container.CreateInstance(typeof(MineLevelController)) as MineLevelController;
				  }
				  return _MineLevelController;
			  }
			set{ _MineLevelController = value; }
		}
		
		[Inject]
		public virtual GradeTaskItemController GradeTaskItemController {
			get { 
				  // Set up the default value, this ensures the property is never null
				  if (_GradeTaskItemController == null) {
					  _GradeTaskItemController = Container.CreateInstance(typeof(GradeTaskItemController)) as GradeTaskItemController;
				  }
				  return _GradeTaskItemController;
			  }
			set{ _GradeTaskItemController = value; }
		}
		
		[Inject]
		public virtual UserInfoController UserInfoController {
			get { 
				  // Set up the default value, this ensures the property is never null
				  if (_UserInfoController == null) {
					  _UserInfoController = Container.CreateInstance(typeof(UserInfoController)) as UserInfoController;
				  }
				  return _UserInfoController;
			  }
			set{ _UserInfoController = value; }
		}
		
		[Inject]
		public virtual UserGradeGuiController UserGradeGuiController {
			get { 
				  // Set up the default value, this ensures the property is never null
				  if (_UserGradeGuiController == null) {
					  _UserGradeGuiController = Container.CreateInstance(typeof(UserGradeGuiController)) as UserGradeGuiController;
				  }
				  return _UserGradeGuiController;
			  }
			set{ _UserGradeGuiController = value; }
		}
		
		[Inject]
		public virtual UserSignController UserSignController {
			get { 
				  // Set up the default value, this ensures the property is never null
				  if (_UserSignController == null) {
					  _UserSignController = Container.CreateInstance(typeof(UserSignController)) as UserSignController;
				  }
				  return _UserSignController;
			  }
			set{ _UserSignController = value; }
		}
		
		[Inject]
		public virtual GradeTaskController GradeTaskController {
			get { 
				  // Set up the default value, this ensures the property is never null
				  if (_GradeTaskController == null) {
					  _GradeTaskController = Container.CreateInstance(typeof(GradeTaskController)) as GradeTaskController;
				  }
				  return _GradeTaskController;
			  }
			set{ _GradeTaskController = value; }
		}
		
		[Inject]
		public virtual PlayerSettingGuiController PlayerSettingGuiController {
			get { 
				  // Set up the default value, this ensures the property is never null
				  if (_PlayerSettingGuiController == null) {
					  _PlayerSettingGuiController = Container.CreateInstance(typeof(PlayerSettingGuiController)) as PlayerSettingGuiController;
				  }
				  return _PlayerSettingGuiController;
			  }
			set{ _PlayerSettingGuiController = value; }
		}
		
		[Inject]
		public virtual MyGradeGuiController MyGradeGuiController {
			get { 
				  // Set up the default value, this ensures the property is never null
				  if (_MyGradeGuiController == null) {
					  _MyGradeGuiController = Container.CreateInstance(typeof(MyGradeGuiController)) as MyGradeGuiController;
				  }
				  return _MyGradeGuiController;
			  }
			set{ _MyGradeGuiController = value; }
		}

		/// <summary>
		/// Each view model manager is registered right before its controller, and all eight follow
		/// the same pattern. A new screen needs both lines, or its view models get no manager.
		/// </summary>
		public override void Load() {
			Container.RegisterViewModelManager<MineLevelViewModel>(new ViewModelManager<MineLevelViewModel>());
			// Reading the property here creates the controller if it was not injected.
			Container.RegisterController(MineLevelController);
			Container.RegisterViewModelManager<GradeTaskItemViewModel>(new ViewModelManager<GradeTaskItemViewModel>());
			Container.RegisterController(GradeTaskItemController);
			Container.RegisterViewModelManager<UserInfoViewModel>(new ViewModelManager<UserInfoViewModel>());
			Container.RegisterController(UserInfoController);
			Container.RegisterViewModelManager<UserGradeGuiViewModel>(new ViewModelManager<UserGradeGuiViewModel>());
			Container.RegisterController(UserGradeGuiController);
			Container.RegisterViewModelManager<UserSignViewModel>(new ViewModelManager<UserSignViewModel>());
			Container.RegisterController(UserSignController);
			Container.RegisterViewModelManager<GradeTaskViewModel>(new ViewModelManager<GradeTaskViewModel>());
			Container.RegisterController(GradeTaskController);
			Container.RegisterViewModelManager<PlayerSettingGuiViewModel>(new ViewModelManager<PlayerSettingGuiViewModel>());
			Container.RegisterController(PlayerSettingGuiController);
			Container.RegisterViewModelManager<MyGradeGuiViewModel>(new ViewModelManager<MyGradeGuiViewModel>());
			Container.RegisterController(MyGradeGuiController);
		}
	}
}
