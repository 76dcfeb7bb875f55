/*
 * Base view model for a stepwise measurement page that is driven by a Stateless state machine over
 * enum states and triggers. The machine keeps its state in MeasureState, while ViewState is what
 * the screen shows. ViewState follows the machine after each transition, but PreviewStep can point
 * it at another state without firing a trigger. The navigation and save commands hand off to
 * virtual async methods that subclasses override. At construction, reflection collects the
 * properties whose type implements INotifyPropertyChanged. ActivateAsync subscribes to those
 * objects so that their changes are re-raised under the parent property's name, and Exit
 * unsubscribes them before switching page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using NORVEDEX.Logging.Core;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.WPFUtilities;
using CALVENIA.WPFUtilities.MVVMBase;
using Stateless;
using RunModeEnum = CALVENIA.CamAligner.Global.RunMode;

namespace CALVENIA.CamAligner.Pages
{
	public abstract partial class MeasurementFlowViewModelBase<TState, TTrigger> : ViewModelBasePage where TState : Enum where TTrigger : Enum
	{
		private bool _isHtmlContainerActive;
		private string _currentStepName;
		/// <summary>
		/// Fired by DeActivateAsync when the page is left.
		/// </summary>
		private readonly TTrigger _deactivationTrigger;

		/// <summary>
		/// Reads and writes its state through MeasureState via the lambdas given in the
		/// constructor, so MeasureState always holds the machine's current state.
		/// </summary>
		protected StateMachine<TState, TTrigger> StateMachine { get; }

		protected TState MeasureState { get; private set; }

		private TState _viewState;

		/// <summary>
		/// Differs from MeasureState only while a preview is shown.
		/// </summary>
		protected TState ViewState
		{
			get => _viewState;
			private set
			{
				// There is no equality check, so ViewStateChanged is raised on every assignment,
				// even when the value is the same.
				_viewState = value;
				//If listners added then sends view state to listners
				ViewStateChanged?.Invoke(this, value);
			}
		}

		public ICommand PreviousCommand { get; }
		public ICommand NextCommand { get; }
		public ICommand PreviewCommand { get; }
		public ICommand SaveAfterCommand { get; }
		public ICommand SaveBeforeCommand { get; }

		/// <summary>
		/// Computed from ViewState, so it shows a previewed step's text. Whoever changes ViewState
		/// must raise the change notification for it, as Preview and OnStateChange do.
		/// </summary>
		public string InstructionText => FetchInstruction(ViewState);
		/// <summary>
		/// For example, with the machine in state 2 and state 0 previewed this is true until the
		/// next transition resets ViewState.
		/// </summary>
		public bool IsPreviewing => !MeasureState.Equals(ViewState);

		public bool IsHtmlContainerActive
		{
			get => _isHtmlContainerActive;
			set
			{
				_isHtmlContainerActive = value;
				// Both names are raised because the inverse property is derived from the same
				// field.
				NotifyPropertyChanged(nameof(IsHtmlContainerActive));
				NotifyPropertyChanged(nameof(IsHtmlContainerInActive));
			}
		}

		public bool IsHtmlContainerInActive => !_isHtmlContainerActive;
		/// <summary>
		/// Page name that Exit switches to.
		/// </summary>
		private readonly string _exitPage;

		[System.ComponentModel.DefaultValue(0)]
		public string CurrentStepName
		{
			get => _currentStepName;
			internal set
			{
				_currentStepName = value;
				NotifyPropertyChanged(nameof(CurrentStepName));
			}
		}

		protected CALVENIA.HomeBase.Interfaces.ITCDeviceService DeviceService { get; }

		protected MeasurementFlowViewModelBase(TState initialState, TTrigger deactivationTrigger, string exitPage = "main")
		{
			_exitPage = exitPage;
			DeviceService = Global.TCDeviceService;
			MeasureState = initialState;
			ViewState = initialState;
			// MeasureState must already hold the initial state here because the machine reads it
			// through this accessor.
			StateMachine = new StateMachine<TState, TTrigger>(() => MeasureState, s => MeasureState = s);
			StateMachine.OnTransitioned(OnStateChange);
			// Unhandled triggers are logged by OnStateNotChange instead of making Stateless throw.
			StateMachine.OnUnhandledTrigger(OnStateNotChange);
			_deactivationTrigger = deactivationTrigger;
			// Reflection runs on the concrete subclass type. The dictionaries must exist before
			// ActivateAsync or UpdatePropertyEventHandlers touch them.
			GetProperties();

			PreviousCommand = new AsyncCommand<object>(OnPrevious);
			NextCommand = new AsyncCommand<object>(OnNext);
			PreviewCommand = new SimpleCommand(PreviewStep);
			SaveAfterCommand = new AsyncCommand(OnSaveAfter);
			SaveBeforeCommand = new AsyncCommand(OnSaveBefore);
		}
		protected abstract string FetchInstruction(TState viewState);

		private async void OnPrevious(object obj)
		{
			await PreviousStepAsync(obj);
		}
		/// <summary>
		/// By default this goes to the "main" page, not to _exitPage.
		/// </summary>
		protected virtual Task PreviousStepAsync(object obj)
		{
			Switcher.Switch("main");
			return Task.CompletedTask;
		}

		private async void OnNext(object obj)
		{
			await NextStepAsync(obj);
		}
		protected virtual Task NextStepAsync(object obj)
		{
			return Task.CompletedTask;
		}

		private async void OnSaveBefore()
		{
			await SaveBeforeAsync();
		}
		/// <summary>
		/// Throws synchronously unless a subclass overrides it, so SaveBeforeCommand fails on pages
		/// that do not.
		/// </summary>
		protected virtual Task SaveBeforeAsync()
		{
			throw new NotImplementedException("Needs to be implemented in View Model");
		}

		private async void OnSaveAfter()
		{
			await SaveAfterAsync();
		}
		protected virtual Task SaveAfterAsync()
		{
			throw new NotImplementedException("Needs to be implemented in View Model");
		}

		/// <summary>
		/// Raised with the new value on each ViewState assignment.
		/// </summary>
		public event EventHandler<TState> ViewStateChanged;
		/// <summary>
		/// Changes only what is displayed; the machine and MeasureState stay as they are, which is
		/// what makes IsPreviewing true.
		/// </summary>
		private void Preview(TState stateToPreview)
		{
			ViewState = stateToPreview;
			NotifyPropertyChanged("InstructionText");
			NotifyPropertyChanged(nameof(IsPreviewing));
			SetHtmlPreview(stateToPreview);
		}
		protected void PreviewStep(object obj)
		{
			// Only a boxed int is accepted. The state that IndexToStates maps it to must be a
			// defined TState value.
			if (!(obj is int val)) return;
			// The default IndexToStates unboxes the int directly as TState.
			var state = IndexToStates(val);
			if (!Enum.IsDefined(typeof(TState), state)) return;
			Preview(state);
		}
		/// <summary>
		/// Default: every destination counts as a step and updates CurrentStepName.
		/// </summary>
		protected virtual bool StateIsStep(TState state)
		{
			return true;
		}
		protected virtual void OnStateNotChange(TState state, TTrigger trigger)
		{
			// In Development the message goes to the console; in every other run mode it goes to
			// the logger at Information level.
			switch (Global.CurrentRunMode)
			{
				case RunModeEnum.Development:
					Console.WriteLine($"Ignored {trigger} in {state}");
					break;
				default:
					Global.Logger.Log(Level.Information, $"Ignored {trigger} in {state}");
					break;
			}
		}
		/// <summary>
		/// After each transition the screen follows the machine again: a preview ends, and the step
		/// indicator moves on when the new state is one of the steps.
		/// </summary>
		private void OnStateChange(StateMachine<TState, TTrigger>.Transition transition)
		{
			ViewState = transition.Destination;
			if (StateIsStep(transition.Destination))
				CurrentStepName = transition.Destination.ToString();
			NotifyPropertyChanged(nameof(InstructionText));
			NotifyPropertyChanged(nameof(IsPreviewing));
		}
		/// <summary>
		/// Hook called only from Preview; the base does nothing.
		/// </summary>
		protected virtual void SetHtmlPreview(TState viewState)
		{

		}

		/// <summary>
		/// Needs to be overwritten when the state does not 100% match up with index for calling buttons
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		protected virtual TState IndexToStates(int index)
		{
			// Unboxing a boxed int to TState works only when TState's underlying type is int;
			// otherwise it throws InvalidCastException.
			return (TState)(object)index;
		}

		/// <summary>
		/// Needs to be overwritten when the state does not 100% match up with index for calling buttons
		/// </summary>
		/// <param name="state"></param>
		/// <returns></returns>
		protected virtual int StateToIndex(TState state)
		{
			// Same unboxing rule: the underlying type of TState must be int.
			return (int)(object)state;
		}
		public override Task ActivateAsync()
		{
			// Cameras are activated before the child subscriptions are set up; the returned task
			// is already complete.
			DeviceService.ActivateCameras();
			RegisterEventHandlersForProperties();
			return Task.CompletedTask;
		}
		public override async Task DeActivateAsync()
		{
			// If the current state has no transition for this trigger, OnStateNotChange logs it
			// instead.
			await StateMachine.FireAsync(_deactivationTrigger);
		}
		internal void Exit()
		{
			// Unsubscribes before leaving. The deactivation trigger is not fired here.
			UnRegisterEventHandlersForProperties();
			Switcher.Switch(_exitPage);
		}

		/// <summary>
		/// Built once, from the property name to its reflected info.
		/// </summary>
		private Dictionary<string, PropertyAction> _iNotifyPropertyChangedProperties;

		/// <summary>
		/// Property name mapped to the object currently subscribed, used to translate a child's
		/// event into its parent property name.
		/// </summary>
		private Dictionary<string, INotifyPropertyChanged> _managedINotifyPropertyChangedProperties;

		private void GetProperties()
		{
			_iNotifyPropertyChangedProperties =
				GetType()
					.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(prop => typeof(INotifyPropertyChanged).IsAssignableFrom(prop.PropertyType))
					.Select(prop => new Tuple<string, PropertyAction>(prop.Name, new PropertyAction { PropertyInfo = prop }))
					.ToDictionary(tuple => tuple.Item1, tuple => tuple.Item2);

			_managedINotifyPropertyChangedProperties = new Dictionary<string, INotifyPropertyChanged>();

		}

		private void SubPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			//Get the parent property from the sender
			var propName = e.PropertyName;
			// The sender is matched by reference. For example, a "Distance" change on the object
			// held by property "Settings" is raised as "Settings". An unmatched sender's own
			// property name is passed through, and if one object is held by two properties, the
			// first entry found wins.
			if (sender is INotifyPropertyChanged validatedSender && _managedINotifyPropertyChangedProperties.ContainsValue(validatedSender))
				propName = _managedINotifyPropertyChangedProperties.FirstOrDefault(x => x.Value == validatedSender).Key;

			NotifyPropertyChanged(propName);
		}

		private void RegisterEventHandlersForProperties()
		{
			// Cleared so that objects replaced since the last activation are no longer tracked.
			_managedINotifyPropertyChangedProperties.Clear();
			foreach (var kvp in _iNotifyPropertyChangedProperties)
			{
				var info = kvp.Value;
				var propertyName = info.PropertyInfo.Name;
				var property = (INotifyPropertyChanged)info.PropertyInfo.GetValue(this);
				if (property == null) continue;
				_managedINotifyPropertyChangedProperties[propertyName] = property;
				// Raised so that bindings read the current object.
				NotifyPropertyChanged(propertyName);
				info.PropertyChangedEventHandler = SubPropertyChanged;
				// Removing before adding keeps repeated activations from subscribing twice,
				// because delegates with the same target and method compare equal.
				property.PropertyChanged -= info.PropertyChangedEventHandler;
				property.PropertyChanged += info.PropertyChangedEventHandler;
			}
		}

		private class PropertyAction
		{
			public PropertyInfo PropertyInfo { get; set; }
			public PropertyChangedEventHandler PropertyChangedEventHandler { get; set; }
		}


		/// <summary>
		/// Call this from a setter after replacing a child object; CallerMemberName supplies the
		/// setter's property name. It moves the subscription from the old object to the new one and
		/// raises the change. Names outside the reflected set only raise the change.
		/// </summary>
		protected void UpdatePropertyEventHandlers([CallerMemberName] string propertyName = null)
		{
			if (string.IsNullOrWhiteSpace(propertyName)) throw new ArgumentNullException(nameof(propertyName));
			if (_managedINotifyPropertyChangedProperties.ContainsKey(propertyName))
			{
				// The old object is unsubscribed before its entry is overwritten.
				_managedINotifyPropertyChangedProperties[propertyName].PropertyChanged -= SubPropertyChanged;
				_managedINotifyPropertyChangedProperties.Remove(propertyName);
			}

			if (_iNotifyPropertyChangedProperties.ContainsKey(propertyName))
			{
				if (_iNotifyPropertyChangedProperties[propertyName].PropertyInfo.GetValue(this) is INotifyPropertyChanged property)
				{
					property.PropertyChanged += SubPropertyChanged;
					_managedINotifyPropertyChangedProperties[propertyName] = property;
				}
			}

			NotifyPropertyChanged(propertyName);
		}

		/// <summary>
		/// So we update the child events
		/// </summary>
		private void UnRegisterEventHandlersForProperties()
		{
			foreach (var kvp in _iNotifyPropertyChangedProperties)
			{
				// Reads the current property values, so the objects held now are the ones
				// unsubscribed. The managed dictionary is left as is until the next Register
				// clears it.
				var parentProperty = (INotifyPropertyChanged)kvp.Value.PropertyInfo.GetValue(this);
				if (parentProperty is null) continue;
				parentProperty.PropertyChanged -= SubPropertyChanged;
			}
		}

	}

	internal class PropertyAction
	{
	}
}
