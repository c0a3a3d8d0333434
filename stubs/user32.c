/* Sustituto de user32.dll de Windows para Mono: aquí no hay ventana de consola que ocultar. */
int ShowWindow(void *hWnd, int nCmdShow)
{
    return 0;
}
