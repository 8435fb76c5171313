/*
 * Stand-in for Windows' user32.dll (Mono loads it as libuser32.so and libUser32.so).
 * Only the calls that terminal.cs makes: HideCaret and SendMessage (EM_SETSEL, EM_REPLACESEL).
 * Each call is handed to the Windows Forms control behind the handle through Mono's embedding API,
 * whose functions the mono runtime that loads this library exports.
 */
#include <stdint.h>

typedef struct _MonoObject MonoObject;

extern void *mono_domain_get(void);
extern void *mono_image_loaded(const char *name);
extern void *mono_class_from_name(void *image, const char *name_space, const char *name);
extern void *mono_class_get_method_from_name(void *klass, const char *name, int param_count);
extern void *mono_object_get_virtual_method(MonoObject *obj, void *method);
extern MonoObject *mono_runtime_invoke(void *method, void *obj, void **params, MonoObject **exc);
extern MonoObject *mono_string_new(void *domain, const char *text);

#define EM_SETSEL 0x00B1
#define EM_REPLACESEL 0x00C2

static void *method(const char *klass, const char *name, int param_count)
{
    void *image = mono_image_loaded("System.Windows.Forms");
    return mono_class_get_method_from_name(mono_class_from_name(image, "System.Windows.Forms", klass), name, param_count);
}

static MonoObject *invoke(void *m, MonoObject *obj, void **params)
{
    MonoObject *exc = 0;
    if (obj)
        m = mono_object_get_virtual_method(obj, m);
    return mono_runtime_invoke(m, obj, params, &exc);
}

int HideCaret(void *hWnd)
{
    uint8_t visible = 0;
    void *params[] = { &hWnd, &visible };
    invoke(method("XplatUI", "CaretVisible", 2), 0, params);
    return 1;
}

intptr_t SendMessage(void *hWnd, int uMsg, intptr_t wParam, intptr_t lParam)
{
    void *params[] = { &hWnd };
    MonoObject *control = invoke(method("Control", "FromHandle", 1), 0, params);
    if (!control)
        return 0;

    if (uMsg == EM_SETSEL) {
        int start = (int)wParam, length = (int)lParam - (int)wParam, zero = 0;
        if (start == -1) {
            params[0] = &zero;
            invoke(method("TextBoxBase", "set_SelectionLength", 1), control, params);
        } else {
            void *select[] = { &start, &length };
            invoke(method("TextBoxBase", "Select", 2), control, select);
        }
    } else if (uMsg == EM_REPLACESEL) {
        params[0] = mono_string_new(mono_domain_get(), (const char *)lParam);
        invoke(method("TextBoxBase", "set_SelectedText", 1), control, params);
    }
    return 0;
}
