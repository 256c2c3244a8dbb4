/*
 * Keeps view model translations in step with the current language.
 */
using System;
using System.Collections.Generic;
using Translatable;

namespace taldario.PDFCreator.Setup.Helper.Translations
{
    public interface ITranslatableViewModel<T> where T : ITranslatable, new()
    {
        T Translation { get; set; }
    }

    public interface ITranslationUpdater
    {
        void RegisterAndSetTranslation<T>(ITranslatableViewModel<T> model) where T : ITranslatable, new();
        void Clear();
    }

    public class TranslationUpdater : ITranslationUpdater
    {
        private readonly ITranslationFactory _translationFactory;
        private readonly List<Action> _updates = new List<Action>();

        public TranslationUpdater(ITranslationFactory translationFactory)
        {
            _translationFactory = translationFactory;
            // On each language change, every registered update runs in registration order.
            _translationFactory.TranslationChanged += (sender, args) => _updates.ForEach(update => update());
        }

        public void RegisterAndSetTranslation<T>(ITranslatableViewModel<T> model) where T : ITranslatable, new()
        {
            // Passes the existing translation in so the factory can refresh it or make a new one;
            // the model property is reassigned either way.
            void Update() => model.Translation = _translationFactory.UpdateOrCreateTranslation(model.Translation);
            model.Translation = _translationFactory.CreateTranslation<T>();
            // The closure keeps the model reachable until Clear is called, and registering the
            // same model twice makes it update twice.
            _updates.Add(Update);
        }

        /// <summary>
        /// Stops all updates but leaves the factory event subscribed.
        /// </summary>
        public void Clear() => _updates.Clear();
    }
}
