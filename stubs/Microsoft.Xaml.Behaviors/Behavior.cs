// A stand-in for Microsoft.Xaml.Behaviors (XAML behaviours), which is not served: a behaviour is
// attached to one object, calls OnAttached then, and OnDetaching when it is detached.
using System;
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    /// <summary>
    /// Derives directly from DependencyObject, whereas the library's Behavior is an Animatable (a
    /// Freezable), so this one offers no cloning or freezing.
    /// </summary>
    public abstract class Behavior : DependencyObject
    {
        private readonly Type _associatedType;

        internal Behavior(Type associatedType)
        {
            _associatedType = associatedType;
        }

        protected DependencyObject AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == AssociatedObject)
            {
                return;
            }
            if (AssociatedObject != null)
            {
                throw new InvalidOperationException("An instance of a Behavior cannot be attached to more than one object at a time.");
            }
            if (dependencyObject != null && !_associatedType.IsInstanceOfType(dependencyObject))
            {
                throw new InvalidOperationException("The Behavior cannot be attached to an object of type " + dependencyObject.GetType().Name + ".");
            }

            AssociatedObject = dependencyObject;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected Behavior() : base(typeof(T))
        {
        }

        protected new T AssociatedObject => (T)base.AssociatedObject;
    }
}
