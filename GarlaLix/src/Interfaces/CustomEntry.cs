/*
 * Entry subclass that adds no members or behaviour of its own.
 */
using Xamarin.Forms;
using GarlaLix;


namespace GarlaLix.Interfaces
{
    public class CustomEntry : Entry
    {
        public CustomEntry()
        { 
        }
    }
}
