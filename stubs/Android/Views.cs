// Stands in for Xamarin.Android's Android.Views and Android.Widget on desktop: views only hold their values.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Views
{
    public class View
    {
        public StatusBarVisibility SystemUiVisibility { get; set; }
        public ViewStates Visibility { get; set; }
    }

    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        public int ChildCount
        {
            get { return children.Count; }
        }

        public void AddView(View child)
        {
            // Adds the same view again without complaint; Android throws IllegalStateException
            // when the child already has a parent.
            children.Add(child);
        }

        public class LayoutParams
        {
            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }
    }

    public class Window
    {
        public View DecorView { get; } = new View();
        public WindowManagerFlags Flags { get; private set; }

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask)
        {
            Flags = (Flags & ~mask) | (flags & mask);
        }
    }

    [Flags]
    public enum SystemUiFlags
    {
        LowProfile = 0x1,
        HideNavigation = 0x2,
        Fullscreen = 0x4,
        ImmersiveSticky = 0x1000
    }

    // Holds SystemUiFlags bits.
    [Flags]
    public enum StatusBarVisibility
    {
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4
    }

    [Flags]
    public enum GravityFlags
    {
        Center = 0x11,
        Bottom = 0x50
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 0x80
    }
}

namespace Android.Widget
{
    public class LinearLayout : ViewGroup
    {
        private const GravityFlags HorizontalMask = (GravityFlags)0x07;
        private const GravityFlags VerticalMask = (GravityFlags)0x70;

        /// <summary>
        /// The context is dropped here; Android views keep it and return it from Context.
        /// </summary>
        public LinearLayout(Context context)
        {
        }

        public GravityFlags Gravity { get; private set; }

        public void SetHorizontalGravity(GravityFlags horizontalGravity)
        {
            Gravity = (Gravity & ~HorizontalMask) | (horizontalGravity & HorizontalMask);
        }

        public void SetVerticalGravity(GravityFlags verticalGravity)
        {
            Gravity = (Gravity & ~VerticalMask) | (verticalGravity & VerticalMask);
        }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }
    }
}
