// Stand-in for the maker's ElleLia.Core framework (containers, installers, statistics, quest nodes,
// panels): only the members the project calls. It is not that framework.
using System;
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Statistics.Logic;
using UnityEngine;

namespace ElleLia.Core.Architecture.Data
{
    public readonly record struct UintID(uint Value)
    {
        public static implicit operator UintID(uint p_value) => new(p_value);
    }

    public readonly record struct UlongID(ulong Value)
    {
        public UintID GetUintID() => (uint)Value;
    }

    public interface IContainer
    {
        void AddElement(object p_element);
        T GetElement<T>(bool p_required) where T : class;
    }

    public interface IObjectContainer : IContainer { }
    public interface ISceneContainer : IContainer { ProjectContainer Project { get; } }
    public class ProjectContainer { public IObjectContainer Player; }

    public class ElementContainer : IObjectContainer, ISceneContainer
    {
        private readonly List<object> _elements = new();

        public ProjectContainer Project { get; } = new();
        public void AddElement(object p_element) => _elements.Add(p_element);
        public T[] GetElements<T>() => _elements.OfType<T>().ToArray();

        public T GetElement<T>(bool p_required) where T : class => GetElements<T>().FirstOrDefault() ??
            (p_required ? throw new InvalidOperationException($"No {typeof(T).Name} in the container") : null);
    }
}

namespace ElleLia.Core.Architecture.Logic
{
    public interface IInitializeElement { void InitializeElement(); }
    public interface ISwitchableElement { void EnableElement(); void DisableElement(); }
    public interface ILogicManager<out T> where T : IContainer { T Container { get; } }

    /// <summary>A manager adds itself to its container when it is created.</summary>
    public abstract class LogicManager<T> : ILogicManager<T> where T : IContainer
    {
        public T Container { get; }

        protected LogicManager(T p_container)
        {
            Container = p_container;
            p_container.AddElement(this);
        }
    }

    public abstract class ObjectContainerInstaller : MonoBehaviour
    {
        public IObjectContainer Container;
        public abstract void Install();
    }

    /// <summary>On Awake, builds the object's container from the installers on its object, then
    /// initializes and enables the elements.</summary>
    [DisallowMultipleComponent]
    public class ObjectInstaller : MonoBehaviour
    {
        public ElementContainer Container { get; private set; }

        private void Awake()
        {
            Container = new ElementContainer();
            foreach (var installer in GetComponents<ObjectContainerInstaller>())
            {
                installer.Container = Container;
                installer.Install();
            }
            foreach (var element in Container.GetElements<IInitializeElement>()) element.InitializeElement();
            foreach (var element in Container.GetElements<ISwitchableElement>()) element.EnableElement();
        }
    }
}

namespace ElleLia.Core.Statistics.Data
{
    public class StatisticDefinitionSO : ScriptableObject { public UintID ElementID; }
    [Serializable] public class InspectorStatisticReference { public ulong ReferenceID; }
    [Serializable] public class InspectorExhaustibleStatisticReference { public ulong ReferenceID; }
}

namespace ElleLia.Core.Statistics.Logic
{
    public interface IStatistic { float GetValue(bool p_withModifiers, bool p_clamped); }

    public interface IExhaustibleStatistic
    {
        float MaxValue { get; }
        event Action OnValueUpdate;
        float GetValue();
        void SetValue(float p_value);
    }

    public class Statistic(float p_value, float p_maxValue = float.MaxValue) : IStatistic, IExhaustibleStatistic
    {
        private float _value = p_value;

        public float MaxValue => p_maxValue;
        public event Action OnValueUpdate;
        public float GetValue() => _value;
        public float GetValue(bool p_withModifiers, bool p_clamped) => _value;

        public void SetValue(float p_value)
        {
            _value = Math.Clamp(p_value, 0f, MaxValue);
            OnValueUpdate?.Invoke();
        }
    }

    public interface IStatisticsObjectManager
    {
        IStatistic GetStatistic(UintID p_id, bool p_required);
        IExhaustibleStatistic GetExhaustibleStatistic(UintID p_id, bool p_required);
    }

    /// <summary>Holds the object's statistics by ID and serves them from its container.</summary>
    public class StatisticsObjectInstaller : ObjectContainerInstaller, IStatisticsObjectManager
    {
        public readonly Dictionary<uint, Statistic> Statistics = new();

        public override void Install() => Container.AddElement(this);
        public IStatistic GetStatistic(UintID p_id, bool p_required) => Get(p_id, p_required);
        public IExhaustibleStatistic GetExhaustibleStatistic(UintID p_id, bool p_required) => Get(p_id, p_required);

        private Statistic Get(UintID p_id, bool p_required) => Statistics.GetValueOrDefault(p_id.Value) ??
            (p_required ? throw new KeyNotFoundException($"No statistic {p_id.Value}") : null);
    }
}

namespace ElleLia.Core.Quests.Logic
{
    public abstract class LogicNode : ScriptableObject
    {
        /// <summary>Raised when the node is done, so that the quest moves on.</summary>
        public event Action OnProcess;

        /// <summary>Run by the quest that holds the node.</summary>
        public void Execute(IObjectContainer p_playerContainer) => OnExecute(p_playerContainer);

        protected abstract void OnExecute(IObjectContainer p_playerContainer);
        protected abstract string SaveRegisterGuid();
        protected void PublishOnProcess() => OnProcess?.Invoke();
    }
}

namespace ElleLia.Core.UI.Logic
{
    public class PanelElement
    {
        public readonly Dictionary<string, object> References = new();
        public T GetReference<T>(string p_name) where T : class => References.GetValueOrDefault(p_name) as T;
    }

    public class PanelReferences { public PanelElement[] PanelElements; }

    public struct PanelControllerBaseData
    {
        public GameObject Panel;
        public PanelReferences PanelReferences;
        public ISceneContainer SceneContainer;
        public IObjectContainer SourceContainer;
    }

    /// <summary>Open and Close are the panel system's part.</summary>
    public abstract class PanelController(ref PanelControllerBaseData p_baseData)
    {
        public PanelReferences PanelReferences { get; } = p_baseData.PanelReferences;
        public ISceneContainer SceneContainer { get; } = p_baseData.SceneContainer;
        public IObjectContainer SourceContainer { get; } = p_baseData.SourceContainer;

        public void Open()
        {
            OnInitializedPanel();
            SubscribeEvents();
            OnStart();
        }

        public void Close()
        {
            UnsubscribeEvents();
            OnDispose();
        }

        protected virtual void OnInitializedPanel() { }
        protected virtual void SubscribeEvents() { }
        protected virtual void UnsubscribeEvents() { }
        public virtual void OnStart() { }
        public virtual void OnDispose() { }
        public virtual void OnLocaleChanged() { }
    }

    public abstract class PanelControllerSchemeSO : ScriptableObject
    {
        public abstract PanelController CreatePanelController(ref PanelControllerBaseData p_baseData);
    }
}
