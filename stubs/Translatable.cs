// Stand-in for the Translatable library. No translation catalogues exist, so every translation
// object keeps the default-language texts that its class carries, in every language.
using System;

namespace Translatable
{
    public interface ITranslatable
    {
    }

    public interface ITranslationFactory
    {
        event EventHandler TranslationChanged;
        T CreateTranslation<T>() where T : ITranslatable, new();
        T UpdateOrCreateTranslation<T>(T translation) where T : ITranslatable, new();
    }

    public class TranslationFactory : ITranslationFactory
    {
        public event EventHandler TranslationChanged;

        public T CreateTranslation<T>() where T : ITranslatable, new() => new T();

        public T UpdateOrCreateTranslation<T>(T translation) where T : ITranslatable, new() => CreateTranslation<T>();

        public void ChangeLanguage(string languageCode) => TranslationChanged?.Invoke(this, EventArgs.Empty);
    }
}
