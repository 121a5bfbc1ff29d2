/*
 * Each method takes an Android widget, binding or MvvmCross type and subscribes to its events,
 * reads or writes its properties, or calls its constructors. This gives compiled code direct
 * references to those members. MvvmCross bindings reach such members by name through reflection,
 * so a member-trimming build step would otherwise see no use of them.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;
using MvvmCross.ViewModels;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Navigation;
using Android.App;
using Android.Views;
using Android.Widget;

namespace GARDANIA.RegoCheck.Droid
{
    public class LinkerPleaseInclude
    {
		public void Include(Button button)
		{
			// Subscribing to Click and reading and writing Text references both the event and the
			// property; the interpolation only rebuilds the same text.
			button.Click += (s, e) => button.Text = $"{button.Text}";
		}

		public void Include(CheckBox checkBox)
		{
			checkBox.CheckedChange += (sender, args) => checkBox.Checked = !checkBox.Checked;
		}

		public void Include(Switch @switch)
		{
			@switch.CheckedChange += (sender, args) => @switch.Checked = !@switch.Checked;
		}

		public void Include(View view)
		{
			view.Click += (s, e) => view.ContentDescription = $"{view.ContentDescription}";
		}

		public void Include(TextView text)
		{
			text.AfterTextChanged += (sender, args) => text.Text = $"{text.Text}";
			// Hint is set outside the handler, so the property is referenced even if no text
			// change ever fires.
			text.Hint = $"{text.Hint}";
		}

        public void Include(CheckedTextView text)
        {
            text.AfterTextChanged += (sender, args) => text.Text = $"{text.Text}";
            text.Hint = $"{text.Hint}";
        }

        public void Include(CompoundButton cb)
		{
			cb.CheckedChange += (sender, args) => cb.Checked = !cb.Checked;
		}

		public void Include(SeekBar sb)
		{
			sb.ProgressChanged += (sender, args) => sb.Progress = sb.Progress + 1;
		}

		public void Include(RadioGroup radioGroup)
		{
			// Calling Check with the event's CheckedId references both the method and that
			// event-args property.
			radioGroup.CheckedChange += (sender, args) => radioGroup.Check(args.CheckedId);
		}

		public void Include(RadioButton radioButton)
		{
			radioButton.CheckedChange += (sender, args) => radioButton.Checked = args.IsChecked;
		}

		public void Include(RatingBar ratingBar)
		{
			ratingBar.RatingBarChange += (sender, args) => ratingBar.Rating = 0 + ratingBar.Rating;
		}

		public void Include(Activity act)
		{
			act.Title = $"{act.Title}";
		}

		public void Include(INotifyCollectionChanged changed)
		{
			changed.CollectionChanged += (s, e) =>
			{
				var test = $"{e.Action}{e.NewItems}{e.NewStartingIndex}{e.OldItems}{e.OldStartingIndex}";
			};
		}

		public void Include(ICommand command)
		{
			// Covers CanExecuteChanged, CanExecute and Execute of ICommand in one handler, the
			// members that command binding relies on.
			command.CanExecuteChanged += (s, e) => { if (command.CanExecute(null)) command.Execute(null); };
		}

		public void Include(MvvmCross.IoC.MvxPropertyInjector injector)
		{
			injector = new MvvmCross.IoC.MvxPropertyInjector();
		}

		public void Include(INotifyPropertyChanged changed)
		{
			changed.PropertyChanged += (sender, e) => { var test = e.PropertyName; };
		}

		public void Include(MvxTaskBasedBindingContext context)
		{
			context.Dispose();
			new MvxTaskBasedBindingContext().Dispose();
		}

		public void Include(MvxNavigationService service, IMvxViewModelLoader loader)
		{
			// Passing null as the first argument still references the constructor; the new
			// instance is assigned only to the local parameter.
			service = new MvxNavigationService(null, loader);
		}

		public void Include(ConsoleColor color)
		{
			Console.Write("");
			Console.WriteLine("");

			// Reading ForegroundColor and then assigning several values references both the getter
			// and the setter of that property.
			color = Console.ForegroundColor;
			Console.ForegroundColor = ConsoleColor.Red;
			Console.ForegroundColor = ConsoleColor.Yellow;
			Console.ForegroundColor = ConsoleColor.Magenta;
			Console.ForegroundColor = ConsoleColor.White;
			Console.ForegroundColor = ConsoleColor.Gray;
			Console.ForegroundColor = ConsoleColor.DarkGray;
		}
	}
}
