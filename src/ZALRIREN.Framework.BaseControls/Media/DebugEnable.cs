/*
 * Debug helpers for WPF objects: an inherited attached boolean flag marks elements for debugging,
 * and extension methods break into the debugger, report the flag or write trace lines for them.
 * Each extension that reads the flag does so on the object's own dispatcher thread. It reads
 * directly when CheckAccess succeeds, and otherwise blocks in Dispatcher.Invoke until the owner
 * thread has done the work.
 */
using System.Diagnostics;
using System.Windows;

namespace ZALRIREN.Framework.BaseControls.Media
{
    public static class DebugEnable
    {
        /// <summary>
        /// Registered with Inherits and a default of false, so setting it true on one element makes
        /// GetIfDebugBreak return true for its descendants unless they set their own value.
        /// </summary>
        public static readonly DependencyProperty IfDebugBreakProperty =
            DependencyProperty.RegisterAttached( "IfDebugBreak", typeof( bool ), typeof( DebugEnable ), new FrameworkPropertyMetadata( false, FrameworkPropertyMetadataOptions.Inherits ) );

        public static bool GetIfDebugBreak( DependencyObject obj )
        {
            return (bool)obj.GetValue( IfDebugBreakProperty );
        }

        /// <summary>
        /// Calls to this setter are dropped when DEBUG is not defined at the call site, so in such
        /// builds they leave the flag at whatever value it already has.
        /// </summary>
        [Conditional( "DEBUG" )]
        public static void SetIfDebugBreak( DependencyObject obj, bool value )
        {
            obj.SetValue( IfDebugBreakProperty, value );
        }

        [Conditional( "DEBUG" )]
        public static void BreakDebug( this DependencyObject dependencyObject )
        {
            if( dependencyObject.CheckAccess() )
            {
                if( GetIfDebugBreak( dependencyObject ) )
                {
                    Debugger.Break();
                }
            }
            else
            {
                // Invoke is synchronous, so the calling thread waits while the owner thread checks
                // the flag and possibly breaks.
                dependencyObject.Dispatcher.Invoke( () =>
                {
                    if( GetIfDebugBreak( dependencyObject ) )
                    {
                        Debugger.Break();
                    }
                } );
            }
        }

        /// <summary>
        /// Not marked Conditional, so this method is present in every build. Off the owner thread
        /// it reads the flag inside a synchronous Invoke and returns false unless that read is
        /// true.
        /// </summary>
        public static bool CheckDebug( this DependencyObject dependencyObject )
        {
            if( dependencyObject.CheckAccess() )
            {
                return GetIfDebugBreak( dependencyObject );
            }
            else
            {
                bool result = false;
                dependencyObject.Dispatcher.Invoke( () =>
                {
                    if( GetIfDebugBreak( dependencyObject ) )
                    {
                        result = GetIfDebugBreak( dependencyObject );
                    }
                } );
                return result;
            }
        }

        [Conditional( "DEBUG" )]
        public static void TraceDebug( this DependencyObject dependencyObject, string message )
        {
            if( dependencyObject.CheckAccess() )
            {
                if( GetIfDebugBreak( dependencyObject ) )
                {
                    // For a Button whose hash code is 42 and a message "x", this writes
                    // "[System.Windows.Controls.Button][42] x".
                    System.Diagnostics.Trace.WriteLine( $"[{dependencyObject.GetType()}][{dependencyObject.GetHashCode()}] {message}" );
                }
            }
            else
            {
                dependencyObject.Dispatcher.Invoke( () =>
                {
                    if( GetIfDebugBreak( dependencyObject ) )
                    {
                        System.Diagnostics.Trace.WriteLine( $"[{dependencyObject.GetType()}][{dependencyObject.GetHashCode()}] {message}" );
                    }
                } );
            }
        }

        [Conditional( "DEBUG" )]
        public static void Trace( this DependencyObject dependencyObject, string message )
        {
            if( dependencyObject.CheckAccess() )
            {
                // Unlike TraceDebug, this writes whether or not the flag is set.
                System.Diagnostics.Trace.WriteLine( $"[{dependencyObject.GetType()}][{dependencyObject.GetHashCode()}] {message}" );
            }
            else
            {
                dependencyObject.Dispatcher.Invoke( () =>
                {
                    System.Diagnostics.Trace.WriteLine( $"[{dependencyObject.GetType()}][{dependencyObject.GetHashCode()}] {message}" );
                } );
            }
        }

        /// <summary>
        /// Serves objects that are not DependencyObjects; it writes on the calling thread with no
        /// dispatcher hop, and the DependencyObject overload wins for any DependencyObject
        /// argument.
        /// </summary>
        [Conditional( "DEBUG" )]
        public static void Trace( this object obj, string message )
        {
            System.Diagnostics.Trace.WriteLine( $"[{obj.GetType()}][{obj.GetHashCode()}] {message}" );
        }
    }
}
