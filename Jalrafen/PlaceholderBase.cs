/*
 * Empty public class that has only a parameterless constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Jalrafen
{
    public class PlaceholderBase
    {
        public PlaceholderBase()
        {
         
        }
    }
}
