using System;

namespace Ixvoto.Common
{
    /// <summary>
    /// Triple pair object similar to <see cref="Pair{F, S}">generic pair</see>.
    /// </summary>
    /// <typeparam name="F">Type of first item.</typeparam>
    /// <typeparam name="S">Type of second item.</typeparam>
    /// <typeparam name="T">Type of third item</typeparam>
    public class Tern<F, S, T>
    {
        /// <summary>
        /// First item in triple pair.
        /// </summary>
        protected F _first;

        /// <summary>
        /// Second item in tripl epair.
        /// </summary>
        protected S _second;

        /// <summary>
        /// Third item in triple pair.
        /// </summary>
        protected T _third;

        /// <summary>
        /// New instance of <see cref="Tern{F,S,T}">generic triple pair</see>.
        /// </summary>
        /// <param name="first"><see cref="_first">First item</see>.</param>
        /// <param name="second"><see cref="_second">Second item</see>.</param>
        /// <param name="third"><see cref="_third">Third item</see>.</param>
        public Tern(F first, S second, T third)
        {
            // The constructor goes through the property setters, so a derived class sees the same
            // assignment path as external callers.
            FirstItem = first;
            SecondItem = second;
            ThirdItem = third;
        }

        /// <summary>
        /// A parameterless constructor, such as the one XmlSerializer needs, leaves all three items
        /// at default(F), default(S) and default(T).
        /// </summary>
        public Tern()
        {
        }

        /// <summary>
        /// Accessor for <see cref="_first">first item</see>.
        /// </summary>
        public F FirstItem
        {
            // These are plain field accessors with no validation. A derived class can still reach
            // the protected fields directly, bypassing the properties.
            get => _first;
            set => _first = value;
        }

        /// <summary>
        /// Accessor for <see cref="_second">second item</see>.
        /// </summary>
        public S SecondItem
        {
            get => _second;
            set => _second = value;
        }

        /// <summary>
        /// Accessor for <see cref="_third">third item</see>.
        /// </summary>
        public T ThirdItem
        {
            get => _third;
            set => _third = value;
        }

    }
}
