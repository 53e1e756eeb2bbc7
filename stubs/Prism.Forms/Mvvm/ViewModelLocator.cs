// Stand-in for Prism.Mvvm.ViewModelLocator and ViewModelLocationProvider (Prism 7.2).
// Real work: finds a view's view model (explicit pairs first, then the naming convention), creates
// it through the container and sets it as the view's BindingContext.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Prism.Mvvm
{
    public static class ViewModelLocator
    {
        /// <summary>True: create the view model when the value is set. Null means "not said" (navigation then sets it).</summary>
        public static readonly BindableProperty AutowireViewModelProperty = BindableProperty.CreateAttached(
            "AutowireViewModel", typeof(bool?), typeof(ViewModelLocator), null, propertyChanged: OnAutowireViewModelChanged);

        public static bool? GetAutowireViewModel(BindableObject bindable)
        {
            return (bool?)bindable.GetValue(AutowireViewModelProperty);
        }

        public static void SetAutowireViewModel(BindableObject bindable, bool? value)
        {
            bindable.SetValue(AutowireViewModelProperty, value);
        }

        static void OnAutowireViewModelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if ((bool?)newValue == true)
            {
                ViewModelLocationProvider.AutoWireViewModel(bindable);
            }
        }
    }

    public static class ViewModelLocationProvider
    {
        static readonly Dictionary<Type, Type> Pairs = new Dictionary<Type, Type>();
        static Func<object, Type, object> _factory = (view, type) => Activator.CreateInstance(type);

        /// <summary>Pairs a view type with its view model type; this wins over the naming convention.</summary>
        public static void Register(Type viewType, Type viewModelType)
        {
            lock (Pairs)
            {
                Pairs[viewType] = viewModelType;
            }
        }

        public static void Register<TView, TViewModel>()
        {
            Register(typeof(TView), typeof(TViewModel));
        }

        /// <summary>Sets how view models are made: (view, view model type) => view model.</summary>
        public static void SetDefaultViewModelFactory(Func<object, Type, object> factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// The view model type of a view: an explicit pair, else in the view's assembly
        /// "A.Views.X" -> "A.ViewModels.XViewModel" (X ending in "View" -> "XModel" first, as Prism
        /// does), else the name without its "Page"/"View" ending plus "ViewModel". Null if none exists.
        /// </summary>
        public static Type GetViewModelType(Type viewType)
        {
            lock (Pairs)
            {
                if (Pairs.TryGetValue(viewType, out var paired))
                {
                    return paired;
                }
            }
            var name = viewType.FullName.Replace(".Views.", ".ViewModels.");
            var candidates = new List<string> { name + (name.EndsWith("View") ? "Model" : "ViewModel"), name + "ViewModel" };
            if (name.EndsWith("Page") || name.EndsWith("View"))
            {
                candidates.Add(name.Substring(0, name.Length - 4) + "ViewModel");
            }
            foreach (var candidate in candidates)
            {
                var type = viewType.Assembly.GetType(candidate);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }

        internal static void AutoWireViewModel(BindableObject view)
        {
            var viewModelType = GetViewModelType(view.GetType());
            if (viewModelType != null)
            {
                view.BindingContext = _factory(view, viewModelType);
            }
        }
    }
}
