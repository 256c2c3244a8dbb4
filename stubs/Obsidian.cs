// Stand-in for the taldario.Obsidian interaction library: the invoker shows the window registered
// for an interaction's type, modally; a request hands an interaction to whoever listens.
using System;
using System.Collections.Generic;
using System.Windows;

namespace taldario.Obsidian
{
    public interface IInteraction
    {
    }

    public interface IInteractionInvoker
    {
        void Invoke<T>(T interaction) where T : IInteraction;
    }

    public class InteractionInvoker : IInteractionInvoker
    {
        private readonly Dictionary<Type, Action<IInteraction>> _views = new Dictionary<Type, Action<IInteraction>>();

        public void RegisterView<T>(Func<T, Window> createWindow) where T : IInteraction
        {
            _views[typeof(T)] = interaction => createWindow((T)interaction).ShowDialog();
        }

        public void Invoke<T>(T interaction) where T : IInteraction
        {
            if (!_views.TryGetValue(interaction.GetType(), out var show))
                throw new InvalidOperationException("No view registered for " + interaction.GetType().Name);
            show(interaction);
        }
    }
}

namespace taldario.Obsidian.Trigger
{
    public interface IInteractionRequest
    {
        void Raise<T>(T interaction) where T : IInteraction;
    }

    public class InteractionRequest : IInteractionRequest
    {
        public event Action<IInteraction> Raised;

        public void Raise<T>(T interaction) where T : IInteraction
        {
            Raised?.Invoke(interaction);
        }
    }
}
