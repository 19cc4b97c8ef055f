using System.Collections.Generic;
using System.Dynamic;
using UnityEngine;


/// <summary>
/// A dynamic bag of values. Member names are lowercased, so d.Foo and d.foo share the key "foo".
/// </summary>
public class Dynamic_dictionary : DynamicObject
{
    // 내부적으로 딕셔너리를 사용하여 프로퍼티를 저장합니다.
    private Dictionary<string, object> dictionary = new Dictionary<string, object>();

    // Count 프로퍼티는 딕셔너리의 항목 수를 반환합니다.
    public int Count
    {
        get { return dictionary.Count; }
    }

    // 동적 멤버 가져오기
    //속성에 엑세스 할 떄 많이 쓰이는 기본 클래스의 메서드. 코드에 지정된 속성 이름을 인수로써 사용. 속성값 반환
    //binder.Name 호출된 멤버의 이름 -> 비교되는 딕셔너리 키
    //result에는 멤버의 válue가 할당되어야 하고, 딕셔너리가 TryGetValue에서 할당되는 값 
    public override bool TryGetMember(GetMemberBinder binder, out object result)
    {
        // A missing key returns false, and with dynamic binding that surfaces as a runtime binder
        // exception at the caller.
        string name = binder.Name.ToLower();
        return dictionary.TryGetValue(name, out result);
    }

    // 동적 멤버 설정하기
    public override bool TrySetMember(SetMemberBinder binder, object value)
    {
        dictionary[binder.Name.ToLower()] = value;
        return true;
    }

    // 인덱스를 사용한 멤버 설정
    public override bool TrySetIndex(SetIndexBinder binder, object[] indexes, object value)
    {
        // Index keys are not lowercased, so d["Foo"] is a different entry from d.Foo. Only the
        // first index is used, and it must be a string or the cast throws.
        string key = (string)indexes[0];
        if (dictionary.ContainsKey(key))
        {
            dictionary[key] = value;
        }
        else
        {
            dictionary.Add(key, value);
        }
        return true;
    }

    // 인덱스를 사용하여 값 가져오기
    public override bool TryGetIndex(GetIndexBinder binder, object[] indexes, out object result)
    {
        string key = (string)indexes[0];
        return dictionary.TryGetValue(key, out result);
    }
}
